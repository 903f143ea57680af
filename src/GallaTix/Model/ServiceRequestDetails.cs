using System;
using Xamarin.Forms;

namespace GallaTix.Model
{
    public class ServiceRequestDetails
    {
        public object key { get; set; }
        public int HDLogId { get; set; }
        public int ContractCreationId { get; set; }
        public string HDCode { get; set; }
        public object Department { get; set; }
        public int DepartmentId { get; set; }
        public DateTime? FinishDateTime { get; set; }
        public DateTime HDFinishDateTime { get; set; }
        public string Image1 { get; set; }
        public string Image2 { get; set; }
        public string Image3 { get; set; }
        public string Image4 { get; set; }
        public string Image5 { get; set; }
        public int LocationId { get; set; }
        public string JobStatus { get; set; }
        public string AssignForEmailAddr { get; set; }
        public int AssingTo { get; set; }
        public int CallerId { get; set; }
        public int NotifyId { get; set; }
        public string MobileStatus { get; set; }
        public string ModifiedVersion { get; set; }
        public string NotifyEmailAddr { get; set; }
        public string SignatureTaskCompleted { get; set; }
        public object SignatureTaskAuthorised { get; set; }
        public DateTime? StartDateTime { get; set; }
        public DateTime? HDStartDateTime { get; set; }
        public int CreatedBy { get; set; }
        public string CreatedDate { get; set; }
        public int ModifiedBy { get; set; }
        public string ModifiedDate { get; set; }

        public int PriorityID { get; set; }
        public string JobRemarks { get; set; }
        public DateTime? ActualFinishDateTime { get; set; }
        public DateTime? ActualStartDateTime { get; set; }
        public string Remarks { get; set; }
        public string ReportedDateTime { get; set; }
        public DateTime? JobDateTime { get; set; }
        public string EmailSubject { get; set; }
        public string EmailBody { get; set; }
        public string Agus { get; set; }
    }

    public class ServiceRequestStatus
    {
        public int HDLogId { get; set; }
        public string HDCode { get; set; }
        public int HDJobStatusId { get; set; }
        public string HDJobStatusCode { get; set; }
    }
}
