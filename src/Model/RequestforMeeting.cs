/*
 * Meeting request holding a resource id, a schedule date, details and a bool status, with audit
 * fields and several object-typed extras.
 */
using System;
namespace GallaTix.Model
{
    public class RequestforMeeting
    {
        /// <summary>
        /// The id and serial number are nullable and stay null until set, while ResourceID,
        /// ScheduleDate and CreatedDate read 0 or DateTime.MinValue.
        /// </summary>
        public int? ReqMeatingID { get; set; }
        public int? ReqSerialNo { get; set; }
        public string ReqMeetingCode { get; set; }
        public int ResourceID { get; set; }
        public DateTime ScheduleDate { get; set; }
        public string Details { get; set; }
        public bool Status { get; set; }
        public int CreatedBy { get; set; }
        public DateTime CreatedDate { get; set; }
        public int? ModifiedBy { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public object MobileStatus { get; set; }
        public object HDLogId { get; set; }
        public object HDCode { get; set; }
        public object Subject { get; set; }
        public object Location { get; set; }
        public object Picture { get; set; }
    }
}
