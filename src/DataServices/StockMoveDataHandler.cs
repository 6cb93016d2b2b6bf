/*
 * Records a stock move for every item of one airline supplier over a date range. StockMove runs
 * one raw SQL query that, per item, sums the issued and received quantities in the range and
 * fetches the latest logged move. It then writes a new StockLog row for each item.
 * GetStockMoveDate reports the date of the most recently added log row.
 */
using GardaZa.Infrastructure.Entitites;
using GardaZa.Models;
using System;
using System.Collections.Generic;
using System.Linq;


namespace GardaZa.DataServices
{
    public class StockMoveDataHandler
    {
        private readonly SLCIHSContext db;
        public StockMoveDataHandler(SLCIHSContext db)
        {
            this.db = db;
        }

        /// <summary>
        /// stock move inserting satetement
        /// </summary>
        internal void StockMove(StockMoveGeneralViewModel stock)
        {
            try
            {
                // Both dates are turned to text with Convert.ToString and passed through SqlText
                // before being placed between quotes in the statement.
                string startDate = SqlText(stock.StartDate);
                string endDate = SqlText(stock.EndDate);

                // AirLineId is parsed with short.Parse; text that is not a number, or lies outside
                // -32768 to 32767, throws before the query runs. stock_Move is the quantity of the
                // log row with the highest STOCK_LOG_ID whose date falls in the range, or 0 when
                // there is none. BETWEEN includes both end dates.
                var statement = "SELECT a.ITEM_ID as 'itemId', d.QTY as 'qty', " +
                    "(Select IsNull(Sum(b.QTY),0) from[dbo].[ISSUE_DETAILS] b " +
                    "Left join [dbo].[ISSUE] iss on b.[ISSUE_ID] = iss.[ISSUE_ID]" +
                    " where b.ITEM_ID = a.ITEM_ID and iss.AIRLINE_SUPPLIER_ID = " + short.Parse(stock.AirLineId) + " and iss.ISSUE_DATE" +
                    " between '" + startDate + "' and '" + endDate + "')" +
                    " as total_Issued, (Select IsNull(Sum(b.QTY),0) from[dbo].[GRN_DETAILS] b" +
                    " Left join [dbo].[GRN] iss on b.[GRN_ID] = iss.[GRN_ID] where b.ITEM_ID = a.ITEM_ID and iss.AIRLINE_SUPPLIER_ID = " + short.Parse(stock.AirLineId) + "" +
                    " and iss.GRN_DATE between '" + startDate + "' and '" + endDate + "') as total_Received" +
                    ", (select IsNull(Sum([QTY]),0) from [dbo].[STOCK_LOG] where [STOCK_LOG_ID] = (select max(" +
                    "stc.[STOCK_LOG_ID]) from [dbo].[STOCK_LOG] stc where stc.ITEM_ID = a.ITEM_ID and stc.[STOCK_MOVE_DATE] between '" + startDate + "'" +
                    " and '" + endDate + "'))" +
                    " as stock_Move" +
                    " FROM [SLCIHS].[dbo].[ITEM] a left join [dbo].[AIRLINE_SUPPLIER] b" +
                    " on a.AIRLINE_SUPPLIER_ID = b.AIRLINE_SUPPLIER_ID Left Join [dbo].[STOCK] d" +
                    " on a.ITEM_ID = d.ITEM_ID WHERE a.AIRLINE_SUPPLIER_ID = " + short.Parse(stock.AirLineId) +
                    "";


                IList<StockMoveIndexViewModel> mapped = Helper.ExecuteQuery<StockMoveIndexViewModel>(db, statement);

                foreach (var item in mapped)
                {
                    // Qty carries the last move forward: a last move of 50, with 20 received and 5
                    // issued, gives 65.
                    StockLog mv = new StockLog
                    {
                        ItemId = item.ItemId,
                        Qty = item.Stock_Move + item.Total_Received - item.Total_Issued,
                        StockMoveDate = DateTime.UtcNow,
                    };
                    db.StockLog.Add(mv);
                    // SaveChanges runs once per item, so rows saved before a failing item stay
                    // saved when the exception is rethrown.
                    db.SaveChanges();
                }



            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// text of a value made safe for a quoted sql literal
        /// </summary>
        private static string SqlText(object value)
        {
            // Doubles every single quote, so ab'c becomes ab''c inside the quoted literal.
            return Convert.ToString(value).Replace("'", "''");
        }

        internal string GetStockMoveDate()
        {
            try
            {
                // Picks the row with the highest StockLogId, not the latest StockMoveDate. The
                // nullable cast makes an empty table give null instead of a default date.
                string date = db.StockLog.OrderByDescending(p => p.StockLogId).Select(r => (DateTime?)r.StockMoveDate).FirstOrDefault()?.ToString("yyyy-MM-dd");
                return date;
            }
            catch (Exception)
            {
                throw;
            }

        }
    }
}
