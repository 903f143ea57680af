/*
 * category wraps an array of categoryClass1 records, each an int CategoryId with a code and a
 * name.
 */
namespace GallaTix.Model
{
    public class category
    {
        public categoryClass1[] Property1 { get; set; }
    }

    public class categoryClass1
    {
        public int CategoryId { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
