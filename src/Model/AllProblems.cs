/*
 * Task instruction list shape: AllProblems wraps an array of AllProblemsClass1, each holding an
 * instruction id, code and name plus a boolean flag.
 */
namespace GallaTix.Model
{
    public class AllProblems
    {
        public AllProblemsClass1[] Property1 { get; set; }
    }

    public class AllProblemsClass1
    {
        public int TaskInstructionsId { get; set; }
        public string TaskInstructionsCode { get; set; }
        public string TaskInstructionsName { get; set; }
        public bool MasterInstraction { get; set; }
    }
}
