/*
 * Holds quote request records. AllAskForQuotes carries one quote's ids, codes, type of work,
 * remarks, photo field, status and audit stamps, and AllAskForQuotesRoot wraps an array of them in
 * Property1.
 */
using System;

namespace GallaTix.Model
{
    public class AllAskForQuotesRoot
    {
        public AllAskForQuotes[] Property1 { get; set; }
    }

    public class AllAskForQuotes
    {
        public int QuoteID { get; set; }
        public int QuoteSNO { get; set; }
        public string QuotationCode { get; set; }
        public int HDlogID { get; set; }
        public string HDCode { get; set; }
        public string Typeofwork { get; set; }
        public string Remarks { get; set; }
        public string Wphoto { get; set; }
        public string Status { get; set; }
        public int CreatedBy { get; set; }
        public DateTime CreatedDate { get; set; }
        public int ModifiedBy { get; set; }
        public DateTime ModifiedDate { get; set; }
        /// <summary>
        /// Typed as object, so it accepts any value, including null.
        /// </summary>
        public object MobileStatus { get; set; }
        public DateTime QuoteDate { get; set; }
        public string QuoteFor { get; set; }
        public string QuoteNo { get; set; }
        /// <summary>
        /// This id and the building and room ids below are nullable, so a quote can carry no
        /// contract, building or room.
        /// </summary>
        public int? ContractCreationId { get; set; }
        public int? BuildingId { get; set; }
        public int? RoomId { get; set; }
    }
}
