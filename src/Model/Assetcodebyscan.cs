/*
 * Groups contract, building and room fields into one flat record with public get/set properties
 * and no logic; the three int ids read 0 when they are not set.
 */
namespace GallaTix.Model
{
    public class Assetcodebyscan
    {
        public int ContractID { get; set; }
        public string ContractCode { get; set; }
        public string ContractTitle { get; set; }
        public string ContractPrefix { get; set; }

        public int BuildingId { get; set; }
        public string BuildingCode { get; set; }
        public string BuildingName { get; set; }

        public int RoomId { get; set; }
        public string FloorName { get; set; }
        public string RoomCode { get; set; }
        public string RoomName { get; set; }
        public string RoomDescription { get; set; }
    }
}
