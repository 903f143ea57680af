/*
 * A plain data holder for one quotation: six string properties and an integer ID, all publicly
 * settable, with no behavior.
 */
namespace GallaTix
{
    public class Quotes
    {
        public string QuotationCode { get; set; }
        public string HDCode { get; set; }
        public string Status { get; set; }
        public string Contract { get; set; }
        public string QuoteFor { get; set; }
        public string QuoteDate { get; set; }
        public int QuoteID { get; set; }
    }
}
