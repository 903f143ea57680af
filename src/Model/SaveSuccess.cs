/*
 * Result shape like ServiceRequestStatus, except that ReturnValue3 is a string rather than an
 * object.
 */
namespace GallaTix.Model
{
    public class SaveSuccess
    {
        public  int Value { get; set; }
        public string Message { get; set; }
        public  string ReturnValue1 { get; set; }
        public  string ReturnValue2 { get; set; }
        public  string ReturnValue3 { get; set; }
    }
}
