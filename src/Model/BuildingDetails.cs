/*
 * Building records: BuildingDetailsRoot wraps an array of BuildingDetails, which
 * PushService.GetBuildingDetails fills straight from a JSON array. BuildNamebyId has the same
 * three fields as a separate class.
 */
namespace GallaTix.Model
{
    public class BuildingDetailsRoot
    {
        public BuildingDetails[] Property1 { get; set; }
    }

    public class BuildingDetails
    {
        public int BuildingId { get; set; }
        public string BuildingCode { get; set; }
        public string BuildingName { get; set; }
    }

    public class BuildNamebyId
    {
        public int BuildingId { get; set; }
        public string BuildingCode { get; set; }
        public string BuildingName { get; set; }
    }
}
