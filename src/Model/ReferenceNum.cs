/*
 * Meeting reference record in which ReqMeatingID is an int and ReqMeetingCode a string, while
 * every other property is typed object and defaults to null.
 */
namespace GallaTix.Model
{
    public class ReferenceNum
    {
        /// <summary>
        /// RequestforMeeting has the same property names and gives most of them concrete types, so
        /// values moved from here into it need casts.
        /// </summary>
        public int ReqMeatingID { get; set; }
        public object ReqSerialNo { get; set; }
        public string ReqMeetingCode { get; set; }
        public object ResourceID { get; set; }
        public object ScheduleDate { get; set; }
        public object Details { get; set; }
        public object Status { get; set; }
        public object CreatedBy { get; set; }
        public object CreatedDate { get; set; }
        public object ModifiedBy { get; set; }
        public object ModifiedDate { get; set; }
        public object MobileStatus { get; set; }
        public object HDLogId { get; set; }
        public object HDCode { get; set; }
        public object Subject { get; set; }
        public object Location { get; set; }
        public object Picture { get; set; }
    }
}
