/*
 * Wrapper holding an array of CategoryHdCodeClass1, a class that declares no members.
 */
namespace GallaTix.Model
{
    public class CategoryHdCode
    {
        public CategoryHdCodeClass1[] Property1 { get; set; }
    }

    public class CategoryHdCodeClass1
    {
    }
}
