/*
 * Escalation contact records: each GetAllEscalation holds a contact's name, designation, mobile,
 * email and active flag, its audit stamps and a day count for one contract. GetAllEscalationRoot
 * wraps an array of them.
 */
using Newtonsoft.Json;
using System;

namespace GallaTix.Model
{
    public class GetAllEscalationRoot
    {
        public GetAllEscalation[] Property1 { get; set; }
    }

    public class GetAllEscalation
    {
        public int ESCId { get; set; }
        public int ContractCreationId { get; set; }
        public string ESCName { get; set; }
        public string ESCDesignation { get; set; }
        public string ESCMobile { get; set; }
        public string ESCEmail { get; set; }
        public bool ESCStatus { get; set; }
        public int CreatedBy { get; set; }
        public DateTime CreatedDate { get; set; }
        public int ModifiedBy { get; set; }
        public DateTime ModifiedDate { get; set; }
        public int NoOfEscalationDays { get; set; }
        /// <summary>
        /// Newtonsoft skips ImageSource when it serializes and deserializes, so the value exists
        /// only on the local object.
        /// </summary>
        [JsonIgnore]
        public string ImageSource { get; set; }
    }
}
