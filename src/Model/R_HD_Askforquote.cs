/*
 * Quote request header holding the type of work, remarks, a Wphoto string, a status and quote
 * fields, plus optional contract, building and room ids.
 */
using System;
namespace GallaTix.Model
{
    public class R_HD_Askforquote
    {
        /// <summary>
        /// The nullable ids stay null when unset, while CreatedBy and CreatedDate are non-nullable
        /// and read 0 and DateTime.MinValue until assigned.
        /// </summary>
        public int? HDlogID { get; set; }
        public string HDCode { get; set; }
        public string Typeofwork { get; set; }
        public string Remarks { get; set; }
        public string Wphoto { get; set; }
        public string Status { get; set; }
        public int CreatedBy { get; set; }
        public DateTime CreatedDate { get; set; }
        public int? ModifiedBy { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public string MobileStatus { get; set; }
        public DateTime? QuoteDate { get; set; }
        public string QuoteFor { get; set; }
        public string QuoteNo { get; set; }
        public int? ContractCreationId { get; set; }
        public int? BuildingId { get; set; }
        public int? RoomId { get; set; }
    }
}
