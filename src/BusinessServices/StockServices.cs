/*
 * Read-only service that exposes all Stock rows as an IQueryable from a StockDataHandler over the
 * given context.
 */
using System.Linq;
using GardaZa.DataServices;
using GardaZa.Infrastructure.Entitites;

namespace GardaZa.BusinessServices
{
    public class StockServices
    {
        private StockDataHandler DataHandler;

        public StockServices(SLCIHSContext db)
        {
            DataHandler = new StockDataHandler(db);
        }

        public IQueryable<Stock> GetAllStocks()
        {
            return DataHandler.GetAllStock();
        }
    }
}
