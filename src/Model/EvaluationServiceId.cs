/*
 * Evaluation service record whose only strongly typed members are the integer id and the ESRefNo
 * string. Every other member is object, so it takes any value, and in a new instance they are all
 * null.
 */
using System;

namespace GallaTix.Model
{
    public class EvaluationServiceId
    {
        public int EvalateServiceId { get; set; }
        public object Answer { get; set; }
        public object HDId { get; set; }
        public object CreatedBy { get; set; }
        public object CreatedDate { get; set; }
        public object ModifiedBy { get; set; }
        public object ModifiedDate { get; set; }
        public object ModifiedVersion { get; set; }
        public object SlNo { get; set; }
        public string ESRefNo { get; set; }
        public object ESSignature { get; set; }
        public object EServiceDate { get; set; }
        public object MobileStatus { get; set; }
    }
}
