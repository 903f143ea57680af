/*
 * Holds an array of QuoteItems objects, a class that declares no members.
 */
namespace GallaTix.Model
{
    public class QuoteItemsRoot
    {
        public QuoteItems[] Property1 { get; set; }
    }

    public class QuoteItems
    {
    }
}
