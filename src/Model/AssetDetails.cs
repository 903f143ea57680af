/*
 * Asset register records: AssetDetails holds an asset's id and code, its barcode and QR code
 * values, its building, floor, room, system, type and tag ids, and a description, and
 * AssetDetailsRoot wraps an array of them.
 */
namespace GallaTix.Model
{
    public class AssetDetailsRoot
    {
        public AssetDetails[] Property1 { get; set; }
    }

    public class AssetDetails
    {
        public int AssetRegisterID { get; set; }
        public string AssetRegisterCode { get; set; }
        public string AssetBarCode { get; set; }
        public string QRCode { get; set; }
        public int BuildingID { get; set; }
        public int FloorID { get; set; }
        public int RoomID { get; set; }
        public int SystemID { get; set; }
        public int AssetTypeId { get; set; }
        public int TagId { get; set; }
        public string Description { get; set; }
    }

    /// <summary>
    /// Has the fields of AssetDetails without SystemID, AssetTypeId and TagId, and is a separate
    /// class rather than a subtype, so neither is assignable to the other.
    /// </summary>
    public class Assetregcodebyregid
    {
        public int AssetRegisterID { get; set; }
        public string AssetRegisterCode { get; set; }
        public string AssetBarCode { get; set; }
        public string QRCode { get; set; }
        public int BuildingID { get; set; }
        public int FloorID { get; set; }
        public int RoomID { get; set; }
        public string Description { get; set; }
    }
}
