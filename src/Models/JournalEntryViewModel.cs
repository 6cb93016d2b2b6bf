/*
 * View shape of JournalEntry without its audit fields; Journal_Entry separately wraps a single
 * string Id.
 */
using System;

namespace GardaZa.Models
{
    public class JournalEntryViewModel
    {
        public int JournalEntryId { get; set; }
        public string ReferenceId { get; set; }
        public int TransactionTypeId { get; set; }

        public int ItemId { get; set; }

        public string Action { get; set; }

        /// <summary>
        /// Nullable, matching JournalEntry.Qty.
        /// </summary>
        public decimal? Qty { get; set; }

        public string Remark { get; set; }

        public int AirlineSupplierId { get; set; }
    }

    public class Journal_Entry
    {
        public String Id { get; set; }

    }
}
