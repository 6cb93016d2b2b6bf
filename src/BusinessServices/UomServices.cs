/*
 * Read-only service that returns all units of measurement as an IQueryable from a UOMDataHandler
 * over the given context.
 */
using System.Linq;
using GardaZa.DataServices;
using GardaZa.Infrastructure.Entitites;

namespace GardaZa.BusinessServices
{
    public class UomServices
    {
        private UOMDataHandler DataHandler;

        public UomServices(SLCIHSContext db)
        {
            DataHandler = new UOMDataHandler(db);
        }

        public IQueryable<UnitOfMeasurement> GetAllUoms()
        {
            return DataHandler.GetAllUoms();
        }
    }
}
