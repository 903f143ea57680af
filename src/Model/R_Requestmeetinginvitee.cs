/*
 * Invitee entry that links an employee id and name to a meeting, with a bool status and audit
 * fields.
 */
using System;

namespace GallaTix.Model
{
    public  class R_Requestmeetinginvitee
    {
        /// <summary>
        /// The invitee id and the meeting id are typed object and default to null.
        /// </summary>
        public object RMInviteeId { get; set; }
        public object RMeetingId { get; set; }
        public int EmployyeeId { get; set; }
        public string EmployeeName { get; set; }
        public bool RMInvioteeStatus { get; set; }
        public int CreatedBy { get; set; }
        public DateTime CreatedDate { get; set; }
        public object ModifiedBy { get; set; }
        public object ModifiedDate { get; set; }
        public string MobileStatus { get; set; }
    }
}
