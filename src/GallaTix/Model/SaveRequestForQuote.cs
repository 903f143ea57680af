using System;

namespace GallaTix.Model
{
    public class SaveRequestForQuote
    {
        public int CreatedBy { get; set; }
        public object CreatedDate { get; set; }
        public int HDLogId { get; set; }
        public int ModifiedBy { get; set; }
        public object ModifiedDate { get; set; }
        public string ModifiedVersion { get; set; }
        public object MobileStatus { get; set; }
        public int QuoteID { get; set; }
        public int QuoteSNO { get; set; }
        public string QuotationCode { get; set; }
        public string HDCode { get; set; }
        public string Typeofwork { get; set; }
        public string Remarks { get; set; }
        public string Wphoto { get; set; }
        public string Status { get; set; }
        public DateTime QuoteDate { get; set; }
        public string QuoteFor { get; set; }
        public string QuoteNo { get; set; }
        public int ContractCreationId { get; set; }
        public int BuildingId { get; set; }
        public int RoomId { get; set; }
    }
}
