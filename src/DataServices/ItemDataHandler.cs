/*
 * Handles items: lookups, inserts, updates, a duplicate-code check and a per-supplier report built
 * from raw SQL. Adding an item takes two writes: first the item through EF, then a zero-quantity
 * STOCK row through Helper.ExecuteQuery, and JournalEntryDataHandler later raises or lowers that
 * row. The report runs a single SQL statement whose columns are mapped by name onto
 * ItemIndexViewModel and returned as an in-memory queryable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GardaZa.DataServices;
using GardaZa.Infrastructure.Entitites;
using GardaZa.Models;

namespace GardaZa.DataServices
{
    public partial class ItemDataHandler
    {
        private SLCIHSContext db;

        public ItemDataHandler(SLCIHSContext db)
        {
            this.db = db;
        }

        //Get the User list
        internal List<AppRoleUser> GetUserList()
        {
            try
            {
                // Returns every AppRoleUser row, unfiltered.
                var lst = (from s in db.AppRoleUser select s).ToList();
                return lst;
            }
            catch (Exception)
            {

                throw;
            }
        }

        //Get All Items
        internal IQueryable<Item> GetAllItems()
        {
            try
            {
                 // Returned unexecuted, so filters the caller adds run in the database when the
                 // result is enumerated.
                 return db.Set<Item>();
            }
            catch (Exception)
            {
                throw;
            }
        }


        //Add New Item
        internal int AddNewItem(Item item)
        {
            try
            {
                db.Item.Add(item);
                db.SaveChanges();
                // The stock row starts at zero; quantities change later through the journal
                // methods' UPDATE statements.
                decimal qty = 0;

                //Run an insert script for a successful insert into the stock
                string query = "INSERT INTO [dbo].[STOCK] ([ITEM_ID], " +
                    "[QTY],"+
                    "[STOCK_DATE],"+
                    "[CREATED_USER],"+
                    "[CREATED_DATE]) VALUES(" +
                    " @itemId , @qty , getdate(), @createdUser , getdate())";

                // Runs after SaveChanges, so item.ItemId holds the value the save left on it; both
                // date columns take the database server's getdate() time rather than the
                // application clock, and the INSERT returns no rows, so the list result is
                // discarded.
                db.ExecuteQuery<Stock>(query, new Dictionary<string, object>
                {
                    { "@itemId", item.ItemId },
                    { "@qty", qty },
                    { "@createdUser", item.CreatedUser }
                });
                return item.ItemId;
            }
            catch (Exception)
            {
                throw;
            }
        }

        

        //Get Item by Item Code
        internal Item GetItemById(string id)
        {
            try
            {
                // Matches on ItemCode, not ItemId; null when no item has that code.
                var result = db.Item.Where(e => e.ItemCode == id).FirstOrDefault();
                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }


        //Update Item by Item object
        internal void UpdateItems(Item item)
        {
            try
            {
                // Update marks every property as modified, so all columns are written from this
                // object.
                db.Update(item);
                db.SaveChanges();
            }

            catch (Exception)
            {

                throw;
            }
        }


        //Update Item over Id
        internal void UpdateItems(string Id)
        {
            try
            {
                // The code must match an item; a null result is passed straight to Update.
                var result = GetItemById(Id);
                db.Update(result);
                db.SaveChanges();
            }

            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Builds the supplier report: each item of the supplier with its stock, its own totals of
        /// issued and received quantities in the date range, its last issue and GRN numbers and its
        /// latest stock log quantity.
        /// </summary>
        internal IQueryable<ItemIndexViewModel> GetItemMoreDetails(ItemParams itemParams)
        {
            try
            {
                // AirLineId is parsed with short.Parse and written back as text into the SQL in
                // five places, so only a whole number in the short range gets through: "12"
                // becomes 12, while "12a" throws FormatException and "40000" OverflowException
                // before any query runs. The dates are bound as @startDate and @endDate, and
                // BETWEEN includes both ends of the range.
                string query =
                "SELECT a.ITEM_CODE as 'itemCode', " +
                "a.ITEM_DECSIPTION as 'ItemDecsiption', " +
                "b.AIRLINE_SUPPLIER_CODE as 'airlineSupplierCode', " +
                "c.UOM_CODE as 'uomCode', " +
                "a.IS_EXPIRY as 'isExpiry', " +
                "d.QTY as 'qty'," +
                
                "(Select IsNull(Sum(b.QTY),0) from[dbo].[ISSUE_DETAILS] b " +
                "Left join [dbo].[ISSUE] iss on b.[ISSUE_ID] = iss.[ISSUE_ID] " +
                "where b.ITEM_ID = a.ITEM_ID and iss.[AIRLINE_SUPPLIER_ID] = " + short.Parse(itemParams.AirLineId).ToString() + 
                " and iss.ISSUE_DATE between @startDate" +
                " and @endDate) as total_Issued, " +

                "(Select IsNull(Sum(b.QTY),0) from[dbo].[GRN_DETAILS] b " +
                "Left join [dbo].[GRN] iss on b.[GRN_ID] = iss.[GRN_ID] " +
                "where b.ITEM_ID = a.ITEM_ID and iss.[AIRLINE_SUPPLIER_ID] = " + short.Parse(itemParams.AirLineId).ToString() +
                " and iss.GRN_DATE between @startDate" +
                " and @endDate) as total_Received, " +

                "(select [ISSUE_NO] from [dbo].[ISSUE] " +
                "where [ISSUE_ID] = (select max(iss.[ISSUE_ID])" +
                " from[dbo].[ISSUE_DETAILS] b Left join [dbo].[ISSUE] iss on b.[ISSUE_ID] = iss.[ISSUE_ID] " +
                "where b.ITEM_ID = a.ITEM_ID and iss.[AIRLINE_SUPPLIER_ID] = "+ short.Parse(itemParams.AirLineId).ToString() +
                " and iss.ISSUE_DATE between @startDate and @endDate)) as last_Issue_No, " +

                "(select [GRN_NO] from [dbo].[GRN] " +
                "where [GRN_ID] = (select max(grn.[GRN_ID]) " +
                "from[dbo].[GRN_DETAILS] b Left join [dbo].[GRN] grn on b.[GRN_ID] = grn.[GRN_ID] " +
                "where b.ITEM_ID = a.ITEM_ID and grn.[AIRLINE_SUPPLIER_ID] = " + short.Parse(itemParams.AirLineId).ToString() +
                " and grn.GRN_DATE between @startDate" +
                " and @endDate)) as last_GRN_No, " +


                "(select IsNull(Sum([QTY]),0) from [dbo].[STOCK_LOG] where [STOCK_LOG_ID] = " +
                "(select max(stc.[STOCK_LOG_ID]) from [dbo].[STOCK_LOG] stc where stc.ITEM_ID = a.ITEM_ID and stc.[STOCK_MOVE_DATE] between " + 
                "@startDate and @endDate)) as stock_Move " +

                "FROM [SLCIHS].[dbo].[ITEM] a left join [dbo].[AIRLINE_SUPPLIER] b on a.AIRLINE_SUPPLIER_ID = b.AIRLINE_SUPPLIER_ID " +
                "Left Join UNIT_OF_MEASUREMENT c on a.UOM_ID = c.UOM_ID " +
                "Left Join [dbo].[STOCK] d on a.ITEM_ID = d.ITEM_ID " +
                "WHERE a.AIRLINE_SUPPLIER_ID = " + short.Parse(itemParams.AirLineId).ToString() + "";

                // A missing start or end date is sent as an empty string rather than as NULL.
                var parameters = new Dictionary<string, object>
                {
                    { "@startDate", itemParams.StartDate ?? string.Empty },
                    { "@endDate", itemParams.EndDate ?? string.Empty }
                };

                // The totals use IsNull, so an item with no issues or receipts in range shows 0;
                // the last issue and GRN numbers come from the highest ISSUE_ID or GRN_ID in range
                // and are NULL when there is none; stock_Move is the QTY of the STOCK_LOG row with
                // the highest ID in range, or 0; and the left join to STOCK gives a NULL qty for
                // an item without a stock row.
                IList<ItemIndexViewModel> result = db.ExecuteQuery<ItemIndexViewModel>(query, parameters);
                // AsQueryable wraps the list already read, so any further LINQ on the result runs
                // in memory, not in SQL.
                return result.AsQueryable();
            }
            catch (Exception)
            {
                throw;
            }
        }

        internal bool ValidateItem(string itemcode)
        {
            try
            {
               
                // Loads every item into memory, then compares codes ignoring case under the
                // current culture; returns true if any code matches.
                return db.Item.ToList().Exists(p => p.ItemCode.Equals(itemcode, StringComparison.CurrentCultureIgnoreCase));
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
