/*
 * Asset list shape: Assets wraps an array of AssetsClass1, whose fields match Assetregcodebyregid:
 * register id and code, barcode, QR code, building, floor and room ids, and a description.
 */
namespace GallaTix.Model
{
    public class Assets
    {
        public AssetsClass1[] Property1 { get; set; }
    }

    public class AssetsClass1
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
