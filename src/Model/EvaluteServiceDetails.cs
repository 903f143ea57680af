/*
 * One survey answer row: it ties a survey id, a job number and a question id to a selected answer
 * and a typed answer, with a status string and creator and modifier stamps.
 */
using System;

namespace GallaTix.Model
{
    public class EvaluteServiceDetails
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
}
