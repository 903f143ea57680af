/*
 * Wrapper holding an array of ProblemClass1 task instruction records.
 */
namespace GallaTix.Model
{
    public class Problem
    {
        public ProblemClass1[] Property1 { get; set; }
    }
}
