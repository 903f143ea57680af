namespace GallaTix.Model
{
    public class RequestForQuote
    {
        public object CreatedBy { get; set; }
        public object CreatedDate { get; set; }
        public string HDLogId { get; set; }
        public object ModifiedBy { get; set; }
        public object ModifiedDate { get; set; }
        public object ModifiedVersion { get; set; }
        public object MobileStatus { get; set; }
        public object QuoteID { get; set; }
        public string QuoteSNO { get; set; }
        public string QuotationCode { get; set; }
        public string HDCode { get; set; }
        public string Typeofwork { get; set; }
        public string Remarks { get; set; }
        public string Wphoto { get; set; }
        public string Status { get; set; }
    }
}
