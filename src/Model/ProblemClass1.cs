/*
 * Task instruction id, code and name with a priority name; the id reads 0 when unset.
 */
namespace GallaTix.Model
{
    public class ProblemClass1
    {
        public int TaskInstructionsId { get; set; }
        public string TaskInstructionsCode { get; set; }
        public string TaskInstructionsName { get; set; }
        public string TaskPriorityName { get; set; }
    }
}
