/*
 * Call source records: CallerSource holds a source's id, code, name and active flag, the creator
 * and modifier ids with their timestamps, and a MobileStatus string. CallerSourceRoot wraps an
 * array of them.
 */
using System;

namespace GallaTix.Model
{
    public class CallerSourceRoot
    {
        public CallerSource[] Property1 { get; set; }
    }

    public class CallerSource
    {
        public int SourceOfCallsId { get; set; }
        public string SourceOfCallsCode { get; set; }
        public string SourceOfCallsName { get; set; }
        public bool SourceOfCallsStatus { get; set; }
        public int CreatedBy { get; set; }
        public DateTime CreatedDate { get; set; }
        public int ModifiedBy { get; set; }
        public DateTime ModifiedDate { get; set; }
        public string MobileStatus { get; set; }
    }
}
