/*
 * Record of an answer and remarks tied to an optional HDId, with creation and modification audit
 * fields.
 */
using System;
namespace GallaTix.Model
{
    public class EvaluateServiceDetails
    {
        public int? EvalateServiceId { get; set; }
        public string Answer { get; set; }
        public int? HDId { get; set; }
        public int CreatedBy { get; set; }
        /// <summary>
        /// Non-nullable, so it reads DateTime.MinValue until assigned, unlike ModifiedDate, which
        /// stays null.
        /// </summary>
        public DateTime CreatedDate { get; set; }
        public int? ModifiedBy { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public object ModifiedVersion { get; set; }
        public object MobileStatus { get; set; }
        public string Remarks { get; set; }
    }
}
