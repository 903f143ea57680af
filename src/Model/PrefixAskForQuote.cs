/*
 * Quote record with an int QuoteID, an int QuoteSNO and a string QuotationCode; all remaining
 * properties are typed object and default to null.
 */
namespace GallaTix.Model
{
    public class PrefixAskForQuote
    {
        public int QuoteID { get; set; }
        public int QuoteSNO { get; set; }
        public string QuotationCode { get; set; }
        /// <summary>
        /// These object-typed members share their names with members of R_HD_Askforquote, where
        /// they have concrete types instead.
        /// </summary>
        public object HDlogID { get; set; }
        public object HDCode { get; set; }
        public object Typeofwork { get; set; }
        public object Remarks { get; set; }
        public object Wphoto { get; set; }
        public object Status { get; set; }
        public object CreatedBy { get; set; }
        public object CreatedDate { get; set; }
        public object ModifiedBy { get; set; }
        public object ModifiedDate { get; set; }
        public object MobileStatus { get; set; }
        public object QuoteDate { get; set; }
        public object QuoteFor { get; set; }
        public object QuoteNo { get; set; }
    }
}
