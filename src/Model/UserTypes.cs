/*
 * Rootobject wraps an array of UserTypes, each holding one UserType string.
 */
namespace GallaTix.Model
{
    public class Rootobject
    {
        public UserTypes[] Property1 { get; set; }
    }

    public class UserTypes
    {
        public string UserType { get; set; }
    }
}
