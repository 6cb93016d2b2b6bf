/*
 * Journal entry service over a JournalEntryDataHandler. A plain entry is written and then followed
 * by a stock move update for the same entry. GRN and issuance entries are written together with
 * their detail lists, in one data handler call each.
 */
using System;
using System.Collections.Generic;
using GardaZa.DataServices;
using GardaZa.Infrastructure.Entitites;

namespace GardaZa.BusinessServices
{
    public class JournalEntryServices
    {
        private JournalEntryDataHandler DataHandler;

        public JournalEntryServices(SLCIHSContext db)
        {
            DataHandler = new JournalEntryDataHandler(db);
        }

        /// <summary>
        /// The stock update runs after AddJournalEntry, and its int result is dropped. If it
        /// throws, the caller gets no id even though the entry call has already run.
        /// </summary>
        internal string AddNewJournalEntry(JournalEntry journalEntry)
        {
            try
            {
                string jeId = DataHandler.AddJournalEntry(journalEntry);
                DataHandler.StockMoveUpdate(journalEntry);
                return jeId;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// The same stock update that AddNewJournalEntry triggers, exposed on its own with its int
        /// result returned.
        /// </summary>
        internal int StockMoveUpdate(JournalEntry journalEntry)
        {
            try
            {
                int stockMove = DataHandler.StockMoveUpdate(journalEntry);
                return stockMove;
            }
            catch (Exception)
            {
                throw;
            }
        }

        internal int AddGRNTypeJournalEntry(Grn grn, List<GrnDetails> grnLst)
        {
            try
            {
                int jeId = DataHandler.AddGRNTypeJournalEntry(grn, grnLst);
                return jeId;
            }
            catch (Exception)
            {
                throw;
            }
        }

        internal int AddIssuanceJournalEntry(Issue model, List<IssueDetails> modellist)
        {
            try
            {
                int jeId = DataHandler.AddIssuanceJournalEntry(model, modellist);
                return jeId;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
