/*
 * Read-only service that returns every Bin as an IQueryable from a BinDataHandler over the given
 * context, so callers can still compose the query.
 */
using System.Linq;
using GardaZa.DataServices;
using GardaZa.Infrastructure.Entitites;

namespace GardaZa.BusinessServices
{
    public class BinServices
    {
        private BinDataHandler DataHandler;

        public BinServices(SLCIHSContext db)
        {
            DataHandler = new BinDataHandler(db);
        }

        public IQueryable<Bin> GetAllBins()
        {
            return DataHandler.GetAllBins();
        }
    }
}
