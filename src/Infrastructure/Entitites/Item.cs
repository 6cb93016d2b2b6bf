/*
 * Stock item row: code, UomId, supplier, status, description, optional MinStock, a BinId and an
 * IsExpiry flag, plus audit fields.
 */
using System;

#nullable disable

namespace GardaZa.Infrastructure.Entitites
{
    public class Item
    {
        public int ItemId { get; set; }
        public string ItemCode { get; set; }
        public int UomId { get; set; }
        public int AirlineSupplierId { get; set; }
        public bool Status { get; set; }
        /// <summary>
        /// ItemIndexViewModel uses this same spelling, so AutoMapper matches the two properties by
        /// name.
        /// </summary>
        public string ItemDecsiption { get; set; }
        public decimal? MinStock { get; set; }
        public int BinId { get; set; }
        public string CreatedUser { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string ModifiedUser { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public bool IsExpiry { get; set; }
    }
}
