/*
 * Row recording one movement for an ItemId: a string ReferenceId, a TransactionTypeId, an Action
 * string, remark, supplier and audit fields.
 */
using System;

#nullable disable

namespace GardaZa.Infrastructure.Entitites
{
    public class JournalEntry
    {
        public int JournalEntryId { get; set; }
        public string ReferenceId { get; set; }
        public int TransactionTypeId { get; set; }
        public int ItemId { get; set; }
        public string Action { get; set; }
        /// <summary>
        /// Nullable, so an entry may carry no quantity at all.
        /// </summary>
        public decimal? Qty { get; set; }
        public string Remark { get; set; }
        public int AirlineSupplierId { get; set; }
        public string CreatedUser { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string ModifiedUser { get; set; }
        public DateTime? ModifiedDate { get; set; }
    }
}
