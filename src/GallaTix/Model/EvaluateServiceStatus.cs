using System;

namespace GallaTix.Model
{
    public class EvaluateServiceDetails
    {
        public int ServeyId { get; set; }
        public int HDJobNo { get; set; }
        public int QuestionId { get; set; }
        public string SelectedAnswer { get; set; }
        public string TypedAnswer { get; set; }
        public string sStatus { get; set; }
        public int CreatedBy { get; set; }
        public DateTime CreatedDate { get; set; }
        public int ModifiedBy { get; set; }
        public DateTime ModifiedDate { get; set; }
        public object MobileStatus { get; set; }
    }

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
