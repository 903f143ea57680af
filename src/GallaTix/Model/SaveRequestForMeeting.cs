namespace GallaTix.Model
{
    public class SaveRequestForMeeting
    {
        public int CreatedBy { get; set; }
        public object CreatedDate { get; set; }
        public int HDLogId { get; set; }
        public int InviteeID { get; set; }
        public int ModifiedBy { get; set; }
        public object ModifiedDate { get; set; }
        public int OrgId { get; set; }
        public object ModifiedVersion { get; set; }
        public object MobileStatus { get; set; }
    }
}
