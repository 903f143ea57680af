/*
 * Wraps an array of QuoteCategories, a class that declares no members.
 */
namespace GallaTix.Model
{
    public class QuoteCategoriesRoot
    {
        public QuoteCategories[] Property1 { get; set; }
    }

    public class QuoteCategories
    {
    }
}
