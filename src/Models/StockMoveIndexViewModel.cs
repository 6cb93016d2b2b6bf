/*
 * Per-item stock totals: Qty, issued, received and Stock_Move, all non-nullable decimals.
 */
namespace GardaZa.Models
{
    public class StockMoveIndexViewModel
    {
        public int      ItemId { get; set; }
        public decimal  Qty { get; set; }
        public decimal  Total_Issued { get; set; }
        public decimal  Total_Received { get; set; }
        public decimal  Stock_Move { get; set; }
    }
}
