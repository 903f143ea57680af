/*
 * Record keyed by an int TaskID with a string SecurityLogInfoId; every other property is typed
 * object, so none of them is type-checked and each defaults to null.
 */
namespace GallaTix.Model
{
    public class JobNo
    {
        /// <summary>
        /// The only value-typed member, so it reads 0 rather than null when unset; HdLogs uses the
        /// same property names but gives most of them concrete types.
        /// </summary>
        public int TaskID { get; set; }
        public string SecurityLogInfoId { get; set; }
        public object txtReportedBy { get; set; }
        public object CountryCode { get; set; }
        public object StateCode { get; set; }
        public object PhoneNo { get; set; }
        public object MailTo { get; set; }
        public object ContractCreationId { get; set; }
        public object Building { get; set; }
        public object Room { get; set; }
        public object Category { get; set; }
        public object TaskInstructionId { get; set; }
        public object Problem { get; set; }
        public object Details { get; set; }
        public object Status { get; set; }
        public object HDStatus { get; set; }
        public object AccessCodeType { get; set; }
        public object ReportedDate { get; set; }
        public object CreatedBy { get; set; }
        public object CreatedDate { get; set; }
        public object DueDate { get; set; }
        public object ModifiedBy { get; set; }
        public object ModifiedDate { get; set; }
        public object MobileStatus { get; set; }
        public object CompletedDate { get; set; }
    }
}
