/*
 * Line row under a Grn, linked by GrnId, giving item, bin, non-nullable received Qty, and optional
 * unit price and expiry date.
 */
using System;

#nullable disable

namespace GardaZa.Infrastructure.Entitites
{
    public class GrnDetails
    {
        public int GrnDetailsId { get; set; }
        public int GrnId { get; set; }
        public int ItemId { get; set; }
        public int BinId { get; set; }
        public decimal Qty { get; set; }
        public decimal? UnitPrice { get; set; }
        public string Remark { get; set; }
        public DateTime? ExpiryDate { get; set; }
        public string CreatedUser { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string ModifiedUser { get; set; }
        public DateTime? ModifiedDate { get; set; }
        /// <summary>
        /// Nullable decimal held apart from Qty, which is non-nullable; readers must treat null
        /// here.
        /// </summary>
        public decimal? RemainingQty { get; set; }
    }
}
