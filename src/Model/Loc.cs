/*
 * Wrapper holding an array of LocClass1 id, code and name records.
 */
namespace GallaTix.Model
{
    public class Loc
    {
        public LocClass1[] Property1 { get; set; }
    }
}
