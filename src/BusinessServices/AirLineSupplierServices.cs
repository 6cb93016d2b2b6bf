/*
 * Business-layer facade for airline suppliers that implements IAirLineSupplierServices by
 * forwarding each call to an AirlineSupplierDataHandler built over the SLCIHSContext given to the
 * constructor. Create and both Update overloads wrap the call in try/catch blocks that rethrow
 * unchanged, so the data handler's exception reaches the caller with its original stack trace.
 */
using System;
using System.Linq;
using GardaZa.BusinessServices.Interface;
using GardaZa.DataServices;
using GardaZa.Infrastructure.Entitites;

namespace GardaZa.BusinessServices
{
    public class AirLineSupplierServices : IAirLineSupplierServices
    {
        private AirlineSupplierDataHandler DataHandler;

        public AirLineSupplierServices(SLCIHSContext db)
        {
            DataHandler = new AirlineSupplierDataHandler(db);
        }

        public void Create(AirlineSupplier newAirlineSupplier)
        {
            try
            {
                DataHandler.AddSupplier(newAirlineSupplier);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// The data handler decides what comes back for an id it does not know.
        /// </summary>
        public AirlineSupplier GetBySupplierId(string Id)
        {
            return DataHandler.GetAirlineSupplieById(Id);
        }

        public IQueryable<AirlineSupplier> GetAllSuppliers()
        {
            return DataHandler.GetAllAirlineSuppliers();
        }

        public void Update(AirlineSupplier airlineSupplier)
        {
            try
            {
                DataHandler.UpdateAirlineSuppliers(airlineSupplier);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Overload that updates by supplier id alone; the data handler's string overload decides
        /// what changes.
        /// </summary>
        public void Update(string id)
        {
            try
            {
                DataHandler.UpdateAirlineSuppliers(id);
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
