/*
 * One quoted item line; RequestForQuote holds an array of these, and Common keeps an array of them
 * in colR_HD_Itemquote.
 */
using System;

namespace GallaTix.Model
{
    public class R_HD_Itemquote
    {
        public int? ItemId { get; set; }
        public string ItemName { get; set; }
        /// <summary>
        /// ItemCost and ItemPrice are strings, so any arithmetic on them needs parsing first.
        /// </summary>
        public string ItemCost { get; set; }
        public int? Qty { get; set; }
        public string Status1 { get; set; }
        public int CreatedBy1 { get; set; }
        public DateTime CreatedDate1 { get; set; }
        public object ModifiedBy1 { get; set; }
        public DateTime? ModifiedDate1 { get; set; }
        public string ItemPrice { get; set; }
    }
}
