/*
 * Exposes the STOCK table as an unexecuted query over the given SLCIHSContext; the quantities it
 * returns are the ones JournalEntryDataHandler changes with raw UPDATE statements.
 */
using System;
using System.Linq;
using GardaZa.Infrastructure.Entitites;

namespace GardaZa.DataServices
{
    public class StockDataHandler
    {
        private SLCIHSContext db;

        public StockDataHandler(SLCIHSContext db)
        {
            this.db = db;
        }

        //Get All Stock
        internal IQueryable<Stock> GetAllStock()
        {
            try
            {
                return db.Set<Stock>();
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
