/*
 * Task priority records: each AllPriorities holds a code, name, description, active flag and three
 * integer times, and AllPrioritiesRoot wraps an array of them.
 */
namespace GallaTix.Model
{
    public class AllPrioritiesRoot
    {
        public AllPriorities[] Property1 { get; set; }
    }

    public class AllPriorities
    {
        public int TaskID { get; set; }
        public string TaskCode { get; set; }
        public string TaskName { get; set; }
        public string TaskDescription { get; set; }
        public bool TaskPrioritiesStatus { get; set; }
        public int ResponseTime { get; set; }
        public int CompletionTime { get; set; }
        public int AssignTime { get; set; }
    }

    /// <summary>
    /// Adds no members, so it has exactly the fields of AllPriorities and can be used wherever one
    /// is expected.
    /// </summary>
    public class R_TaskPriorities : AllPriorities
    {
    }
}
