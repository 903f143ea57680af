/*
 * Holds a login name and a password as plain strings, with no logic.
 */
namespace GallaTix.Model
{
    public class LoginDetails
    {
        public string LoginName { get; set; }
        public string Password { get; set; }
    }
}
