/*
 * Records stock journal entries and keeps the STOCK table's quantities in step with them. Journal
 * rows go through EF, while stock quantities and the reference number are changed with raw SQL
 * through Helper.ExecuteQuery. The two list methods put every entry and stock change for a GRN or
 * an issue into one database transaction; ExecuteQuery joins that transaction, so the raw updates
 * commit or roll back together with the EF inserts. The single-entry methods open no transaction
 * of their own: AddJournalEntry saves and then stamps a reference, and StockMoveUpdate changes
 * stock only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static GardaZa.DataServices.Helper;
using GardaZa.Infrastructure.Entitites;

namespace GardaZa.DataServices
{
    public class JournalEntryDataHandler
    {
        private SLCIHSContext db;
        
        public JournalEntryDataHandler(SLCIHSContext db)
        {
            this.db = db;
        }

        /// <summary>
        /// Saves the entry first because the reference needs its JournalEntryId, then builds the
        /// reference, writes it to the row and returns it.
        /// </summary>
        internal string AddJournalEntry(JournalEntry journalEntry)
        {
            try
            {
                //Get the date today
                DateTime dateTime = DateTime.Now;

                //Date components needed for referrence number
                string day = dateTime.Day.ToString();
                // Day and month carry no zero padding: day 5 with month 3 gives "53", and day 15
                // with month 11 gives "1511".
                string month = dateTime.Month.ToString();
                string year = dateTime.Year.ToString();

                //Insert the record
                db.JournalEntry.Add(journalEntry);
                // The supplier row looked up next must exist; a null lookup throws when its code
                // is read, by which point this entry is already saved without a reference.
                db.SaveChanges();

                //Get the Airline supplier Id
                var airlineSupplierId = journalEntry.AirlineSupplierId;

                //Get the Airline Supplier from the Airline Supplier Table
                var airlineSupplier = db.AirlineSupplier.Where(m => m.AirlineSupplierId == airlineSupplierId).FirstOrDefault();

                //Create the reference Id
                string refNo = "J" + airlineSupplier.AirlineSupplierCode + day + month + year + journalEntry.JournalEntryId.ToString();

                //Save the reference on the inserted journal entry
                string query2 = "UPDATE [dbo].[JOURNAL_ENTRY] SET [REFERENCE_ID] = @referenceId WHERE [JOURNAL_ENTRY_ID] = " + journalEntry.JournalEntryId.ToString();
                // The reference is written with a raw UPDATE, so the tracked journalEntry object
                // keeps its earlier ReferenceId; only the database row holds the new value.
                db.ExecuteQuery<JournalEntry>(query2, new Dictionary<string, object> { { "@referenceId", refNo } });

                // For supplier code AB, day 5, month 3 and entry ID 17, the result is J, AB, 5, 3,
                // the four-digit year and 17 run together.
                return refNo;
            }

            catch (Exception)
            {
                throw;
            }

        }

        internal int StockMoveUpdate(JournalEntry journalEntry)
        {
            try
            {
                // TransactionTypeId sets the direction: 1 and 4 subtract Qty from the item's
                // stock, 2 and 3 add it, and any other value only prints "Nothing"; the type is
                // returned either way, so the return value does not show whether stock changed.
                var TransNo = journalEntry.TransactionTypeId;
                switch (TransNo)
                {
                    case 1:
                        //Decrease stock = issue of item
                        string query = "UPDATE [dbo].[STOCK] SET [QTY] = [QTY] - @qty WHERE [ITEM_ID] = @itemId";

                        // The UPDATE touches every STOCK row with that ITEM_ID; when there is
                        // none, nothing changes and no error is raised.
                        db.ExecuteQuery<Stock>(query, new Dictionary<string, object> { { "@qty", journalEntry.Qty }, { "@itemId", journalEntry.ItemId } });
                        break;
                    case 2:
                        //Increase stock = return of item
                        string query2 = "UPDATE [dbo].[STOCK] SET [QTY] = [QTY] + @qty WHERE [ITEM_ID] = @itemId";

                        db.ExecuteQuery<Stock>(query2, new Dictionary<string, object> { { "@qty", journalEntry.Qty }, { "@itemId", journalEntry.ItemId } });
                        break;
                    case 3:
                        //Increase stock = received good from Supllier
                        string query3 = "UPDATE [dbo].[STOCK] SET [QTY] = [QTY] + @qty WHERE [ITEM_ID] = @itemId";

                        db.ExecuteQuery<Stock>(query3, new Dictionary<string, object> { { "@qty", journalEntry.Qty }, { "@itemId", journalEntry.ItemId } });
                        break;
                    case 4:
                        //Decrease stock = return item to supplier
                        string query4 = "UPDATE [dbo].[STOCK] SET [QTY] = [QTY] - @qty WHERE [ITEM_ID] = @itemId";

                        db.ExecuteQuery<Stock>(query4, new Dictionary<string, object> { { "@qty", journalEntry.Qty }, { "@itemId", journalEntry.ItemId } });
                        break;
                    default:
                        Console.WriteLine("Nothing");
                        break;
                }

                return TransNo;
            }

            catch (Exception)
            {
                throw;
            }
        }

        internal int AddGRNTypeJournalEntry(Grn model, List<GrnDetails> modellist)
        {
            try
            {
                // Opened before any write, so both the EF saves and the raw stock updates, which
                // ExecuteQuery attaches to it, belong to it; only the Commit at the end makes them
                // permanent.
                using var transaction = db.Database.BeginTransaction();
                //Get Transaction Type

                int transNo = model.GrnStatusId;
                // GrnStatusId selects the journal type: status 2 writes type 5 entries and adds
                // each Qty to stock, and status 4 writes type 6 entries and subtracts it. For
                // example, status 2 with lines of 10 and 3 for two items writes two journal rows
                // and adds 10 and 3 to their stock.
                switch (transNo)
                {
                    case 2:
                        foreach (var item in modellist )
                        {
                            //Add to Stock 
                            var journalE = new JournalEntry()
                            {
                                ReferenceId = model.GrnNo,
                                TransactionTypeId = 5,
                                AirlineSupplierId = model.AirlineSupplierId,
                                ItemId = item.ItemId,
                                Qty = item.Qty
                            };

                            // The whole list is one transaction, so a failure mid-list undoes the
                            // entries and stock changes of earlier items too.
                            db.JournalEntry.Add(journalE);
                            db.SaveChanges();

                            string query = "UPDATE [dbo].[STOCK] SET [QTY] = [QTY] + @qty WHERE [ITEM_ID] = @itemId";
                            db.ExecuteQuery<Stock>(query, new Dictionary<string, object> { { "@qty", item.Qty }, { "@itemId", item.ItemId } });
                        }
                        break;
                    case 4:
                        foreach (var item in modellist)
                        {
                            //Add to Stock 
                            var journalE = new JournalEntry()
                            {
                                ReferenceId = model.GrnNo,
                                TransactionTypeId = 6,
                                AirlineSupplierId = model.AirlineSupplierId,
                                ItemId = item.ItemId,
                                Qty = item.Qty
                            };

                            db.JournalEntry.Add(journalE);
                            db.SaveChanges();

                            // Mirrors the status 2 branch with the same reference and quantities,
                            // but subtracts instead of adding.
                            string query = "UPDATE [dbo].[STOCK] SET [QTY] = [QTY] - @qty WHERE [ITEM_ID] = @itemId";
                            db.ExecuteQuery<Stock>(query, new Dictionary<string, object> { { "@qty", item.Qty }, { "@itemId", item.ItemId } });
                        }
                        break;
                    default:
                        Console.WriteLine("Nothing");
                        break;
                }

                // Also reached for an empty list or an unhandled status, which commits an empty
                // transaction; the value returned is the status ID, not a count of entries.
                transaction.Commit();
                return transNo;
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
                // One transaction covers every entry and stock change in the list, raw updates
                // included, until Commit.
                using var transaction = db.Database.BeginTransaction();
                //Get Transaction Type

                int transNo = model.StatusMasterId;
                // StatusMasterId selects the journal type: status 1 writes type 7 entries and
                // subtracts each Qty from stock, and status 3 writes type 8 entries and adds it
                // back. For example, status 1 with a line of 4 for an item holding 10 leaves 6.
                switch (transNo)
                {
                    case 1:
                        foreach (var item in modellist)
                        {
                            //Add to StockJournal  
                            var journalE = new JournalEntry()
                            {
                                ReferenceId = model.IssueNo,
                                TransactionTypeId = 7,
                                AirlineSupplierId = model.AirlineSupplierId,
                                ItemId = item.ItemId,
                                Qty = item.Qty
                            };

                            // Saved per item inside the list's transaction, so a failure undoes
                            // the whole list.
                            db.JournalEntry.Add(journalE);
                            db.SaveChanges();

                            string query = "UPDATE [dbo].[STOCK] SET [QTY] = [QTY] - @qty WHERE [ITEM_ID] = @itemId";
                            db.ExecuteQuery<Stock>(query, new Dictionary<string, object> { { "@qty", item.Qty }, { "@itemId", item.ItemId } });
                        }
                        break;
                    case 3:
                        foreach (var item in modellist)
                        {
                            //Add to JournalEntry  
                            var journalE = new JournalEntry()
                            {
                                ReferenceId = model.IssueNo,
                                TransactionTypeId = 8,
                                AirlineSupplierId = model.AirlineSupplierId,
                                ItemId = item.ItemId,
                                Qty = item.Qty
                            };

                            db.JournalEntry.Add(journalE);
                            db.SaveChanges();

                            string query = "UPDATE [dbo].[STOCK] SET [QTY] = [QTY] + @qty WHERE [ITEM_ID] = @itemId";
                            db.ExecuteQuery<Stock>(query, new Dictionary<string, object> { { "@qty", item.Qty }, { "@itemId", item.ItemId } });
                        }
                        break;
                    default:
                        Console.WriteLine("Nothing");
                        break;
                }

                // Returns the status ID for every status, including statuses that made no change.
                transaction.Commit();
                return transNo;
            }

            catch (Exception)
            {
                throw;
            }

        }
    }
}
