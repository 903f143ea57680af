/*
 * Bundles one quote header with its array of item lines.
 */
namespace GallaTix.Model
{
    public class RequestForQuote
    {
        public R_HD_Askforquote R_HD_AskForQuote { get; set; }
        public R_HD_Itemquote[] R_HD_ItemQuote { get; set; }
    }
}
