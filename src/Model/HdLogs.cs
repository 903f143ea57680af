/*
 * HdLogsRoot wraps an array of HdLogs records, each a flat set of properties describing one task
 * entry: who reported it, contact details, contract, building, room and category ids, problem
 * text, statuses and a series of timestamps. No member holds logic, so values are only what the
 * caller assigns.
 */
using System;
namespace GallaTix.Model
{
    public class HdLogsRoot
    {
        public HdLogs[] Property1 { get; set; }
    }

    public class HdLogs
    {
        public int TaskID { get; set; }
        public string SecurityLogInfoId { get; set; }
        public string txtReportedBy { get; set; }
        public string CountryCode { get; set; }
        public string StateCode { get; set; }
        public string PhoneNo { get; set; }
        public string MailTo { get; set; }
        public int ContractCreationId { get; set; }
        public int Building { get; set; }
        public int Room { get; set; }
        public int Category { get; set; }
        public object TaskInstructionId { get; set; }
        public string Problem { get; set; }
        public string Details { get; set; }
        public string Status { get; set; }
        public string HDStatus { get; set; }
        public string AccessCodeType { get; set; }
        /// <summary>
        /// The DateTime properties in this class are non-nullable, so an unset one reads
        /// DateTime.MinValue; only OnHoldDate and RevisedDate can be null.
        /// </summary>
        public DateTime ReportedDate { get; set; }
        public int CreatedBy { get; set; }
        public DateTime CreatedDate { get; set; }
        public DateTime DueDate { get; set; }
        public int ModifiedBy { get; set; }
        public DateTime ModifiedDate { get; set; }
        public object MobileStatus { get; set; }
        public DateTime CompletedDate { get; set; }
        public int LocDetails { get; set; }
        public int AssetRegisterID { get; set; }
        public object Priority { get; set; }
        public string AssetDescription { get; set; }
        public string ServiceType { get; set; }
        public DateTime ResponseTime { get; set; }
        /// <summary>
        /// The members from here through PPMToHD are typed object, so they accept any value and
        /// need a cast or type check before use.
        /// </summary>
        public object CompletionTime { get; set; }
        public object ActualTime { get; set; }
        public object ActualResponseTime { get; set; }
        public object AssignTime { get; set; }
        public object ActCompTime { get; set; }
        public object FinishedDate { get; set; }
        public object ActRespDiffer { get; set; }
        public object RespDiffer { get; set; }
        public object CompDiffer { get; set; }
        public object UpdateSummary { get; set; }
        public object PPMToHD { get; set; }
        public DateTime? OnHoldDate { get; set; }
        public DateTime? RevisedDate { get; set; }
    }
}
