/*
 * Room list shape: AllLocationsRoot wraps an array of AllLocations, each holding a room's id,
 * code, name and description and the name of its floor.
 */
namespace GallaTix.Model
{
    public class AllLocationsRoot
    {
        public AllLocations[] Property1 { get; set; }
    }

    public class AllLocations
    {
        public int RoomId { get; set; }
        public string FloorName { get; set; }
        public string RoomCode { get; set; }
        public string RoomName { get; set; }
        public string RoomDescription { get; set; }
    }
}
