/*
 * Gives callers the units of measurement as a query over the context's UnitOfMeasurement set.
 */
using Microsoft.AspNetCore.Mvc;
using GardaZa.Infrastructure.Entitites;
using System.Linq;
using System;

namespace GardaZa.DataServices
{
    public class UOMDataHandler
    {
        private SLCIHSContext db;

        public UOMDataHandler(SLCIHSContext db)
        {
            this.db = db;
        }

        /// <summary>
        /// return all units of measurement
        /// </summary>
        internal IQueryable<UnitOfMeasurement> GetAllUoms()
        {
            try
            {
                // No rows are read here; the query runs when the caller enumerates it, so database
                // errors surface there rather than in this try.
                return db.Set<UnitOfMeasurement>();
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
