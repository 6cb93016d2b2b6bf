/*
 * One stock quantity per item, held as a decimal: AddNewItem inserts it at 0, and the journal
 * methods add to it or subtract from it with raw SQL.
 */
using System;

#nullable disable

namespace GardaZa.Infrastructure.Entitites
{
    public partial class Stock
    {
        public int StockId { get; set; }
        public int ItemId { get; set; }
        public decimal Qty { get; set; }
        public string Catalog { get; set; }
        public DateTime? StockDate { get; set; }
        public string CreatedUser { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string ModifiedUser { get; set; }
        public DateTime? ModifiedDate { get; set; }
    }
}
