/*
 * Suggestion name and description with creation audit fields; ModifiedBy and ModifiedDate are
 * typed object, so they default to null.
 */
using System;
namespace GallaTix.Model
{
    public class Suggestion
    {
        public string SuggestionName { get; set; }
        public string SuggestionDescription { get; set; }
        public int CreatedBy { get; set; }
        public DateTime CreatedDate { get; set; }
        public object ModifiedBy { get; set; }
        public object ModifiedDate { get; set; }
        public string MobileStatus { get; set; }
    }
}
