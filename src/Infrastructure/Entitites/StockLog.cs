/*
 * Dated item quantity record; the item report reads Qty from the newest log row in its date range.
 */
using System;

#nullable disable

namespace GardaZa.Infrastructure.Entitites
{
    public partial class StockLog
    {
        public int StockLogId { get; set; }
        public int ItemId { get; set; }
        public decimal Qty { get; set; }
        public DateTime StockMoveDate { get; set; }
        public string CreatedUser { get; set; }
        public DateTime CreatedDate { get; set; }
    }
}
