/*
 * Meeting request payload that PushService.pushRequestForMeeting serializes as one object.
 * RequestforMeeting holds the meeting's details, and R_RequestMeetingInvitee holds the array of
 * invitees.
 */
namespace GallaTix.Model
{
    public class Invitiees
    {
        public Requestformeeting RequestforMeeting { get; set; }
        public R_Requestmeetinginvitee[] R_RequestMeetingInvitee { get; set; }
    }

    public class Requestformeeting
    {
        /// <summary>
        /// The id, serial number and resource id may be null. The dates and ModifiedBy are strings,
        /// so their text form is sent exactly as the caller sets it.
        /// </summary>
        public int? ReqMeatingID { get; set; }
        public int? ReqSerialNo { get; set; }
        public string ReqMeetingCode { get; set; }
        public int? ResourceID { get; set; }
        public string ScheduleDate { get; set; }
        public string Details { get; set; }
        public int HDLogId { get; set; }
        public string HDCode { get; set; }
        public string Subject { get; set; }
        public string Location { get; set; }
        public string Picture { get; set; }
        public string RequestForIssue { get; set; }
        public int CreatedBy { get; set; }
        public string CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public string ModifiedDate { get; set; }
        public string MobileStatus { get; set; }
    }
}
