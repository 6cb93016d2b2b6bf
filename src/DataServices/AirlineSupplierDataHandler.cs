/*
 * Reads and writes airline supplier rows through the SLCIHSContext given to the constructor, which
 * the handler keeps and shares with its caller. Inserts and updates end with SaveChanges, which
 * writes every pending change on that shared context, not only the supplier passed in. Lookups by
 * code use AirlineSupplierCode, and the update-by-code overload reuses that lookup before saving.
 * Every catch rethrows with a bare throw, so exceptions reach the caller with their stack traces
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GardaZa.Infrastructure.Entitites;

namespace GardaZa.DataServices
{
    public class AirlineSupplierDataHandler
    {
        private SLCIHSContext db;

        public AirlineSupplierDataHandler(SLCIHSContext db)
        {
            this.db = db;
        }

        //Add Supplier
        internal int AddSupplier(AirlineSupplier airlineSupplier)
        {
            try
            {
                db.AirlineSupplier.AddAsync(airlineSupplier);
                db.SaveChanges();
                // Read after SaveChanges, so the returned ID is whatever the save left on the
                // entity, such as a key generated by the database.
                return airlineSupplier.AirlineSupplierId;
            }            
            catch (Exception)
            {

                throw;
            }
        }

        //Get All Suppliers
        internal List<AirlineSupplier> GetAirlineSupplieList()
        {
            try
            {
                // Loads the whole table into memory, with no filter and no ordering.
                var lst = (from s in db.AirlineSupplier
                           select s).ToList();
                return lst;
            }            
            catch (Exception)
            {
                throw;
            }
        }

        //Get Supplier by Id
        internal AirlineSupplier GetAirlineSupplieById(string id)
        {
            try
            {
                // Despite the parameter name, this matches on AirlineSupplierCode; no match
                // returns null.
                var result = db.AirlineSupplier.Where(e => e.AirlineSupplierCode == id).FirstOrDefault();
                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }

        //Get All Suppliers
        internal IQueryable<AirlineSupplier> GetAllAirlineSuppliers()
        {
            try
            {
                // Returns the set unexecuted, so filters the caller adds run in the database when
                // the result is enumerated.
                return db.Set<AirlineSupplier>();
            }
            catch (Exception)
            {
                throw;
            }
        }


        //Update Supplier by Supplier object
        internal void UpdateAirlineSuppliers(AirlineSupplier airlineSupplier)
        {
            try
            {
                // Update marks every property as modified, so all columns are written from the
                // values this object carries.
                db.Update(airlineSupplier);
                db.SaveChanges();
            }

            catch (Exception)
            {

                throw;
            }
        }

        //Update Supplier over Supplier Code or ID
        internal void UpdateAirlineSuppliers(string Id)
        {
            try
            {
                // The code must match a row; a null result is passed straight to Update.
                var result = GetAirlineSupplieById(Id);
                db.Update(result);
                db.SaveChanges();
            }

            catch (Exception)
            {

                throw;
            }
        }
    }
}
