/*
 * Service request record covering reporter and contact fields, contract, building, room and
 * category ids, problem text, statuses, asset fields, three image strings, employee and service
 * type ids, and timing fields.
 */
using System;
namespace GallaTix.Model
{
    public class ServiceRequestDetails
    {
        /// <summary>
        /// TaskID, CreatedBy, ModifiedBy and CallerSource are nullable and stay null when unset;
        /// the other int members read 0.
        /// </summary>
        public int? TaskID { get; set; }
        public string SecurityLogInfoId { get; set; }
        public string txtReportedBy { get; set; }
        public string CountryCode { get; set; }
        public string StateCode { get; set; }
        public string PhoneNo { get; set; }
        public DateTime DueDate { get; set; }
        public string MailTo { get; set; }
        public int Priority { get; set; }
        public int ContractCreationId { get; set; }
        public int Building { get; set; }
        public int Room { get; set; }
        public int Category { get; set; }
        public object TaskInstructionId { get; set; }
        public string Problem { get; set; }
        public string Details { get; set; }
        public string UpdateSummary { get; set; }
        public string Status { get; set; }
        public string HDStatus { get; set; }
        public DateTime ReportedDate { get; set; }
        public int? CreatedBy { get; set; }
        public DateTime CreatedDate { get; set; }
        /// <summary>
        /// ResponseTime, AssignTime, CompletionTime, DueDate, ReportedDate and CreatedDate are
        /// non-nullable DateTime, so each reads DateTime.MinValue until assigned; only ModifiedDate
        /// can be null.
        /// </summary>
        public DateTime ResponseTime { get; set; }
        public DateTime AssignTime { get; set; }
        public int? ModifiedBy { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public object MobileStatus { get; set; }
        public int LocDetails { get; set; }
        /// <summary>
        /// AssetRegisterID is a string here, unlike the int property of the same name in HdLogs.
        /// </summary>
        public string AssetRegisterID { get; set; }
        public string AssetDescription { get; set; }
        public string LoggedBy { get; set; }
        public int? CallerSource { get; set; }
        public string Image1 { get; set; }
        public string Image2 { get; set; }
        public string Image3 { get; set; }
        public string ServiceType { get; set; }
        public int EmployeeId { get; set; }
        public string OterLanDetails { get; set; }
        public DateTime CompletionTime { get; set; }
        public int serviceTypeId { get; set; }
    }
}
