/*
 * Building list shape: AllBuildings wraps an array of AllBuildingsClass1 entries, each an id with
 * a code and a name.
 */
namespace GallaTix.Model
{
    public class AllBuildings
    {
        public AllBuildingsClass1[] Property1 { get; set; }
    }

    public class AllBuildingsClass1
    {
        public int BuildingId { get; set; }
        public string BuildingCode { get; set; }
        public string BuildingName { get; set; }
    }
}
