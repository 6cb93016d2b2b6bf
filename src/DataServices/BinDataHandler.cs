/*
 * Exposes the Bin table as an unexecuted query over the SLCIHSContext given to the constructor;
 * filters the caller adds run in the database when the result is enumerated.
 */
using System;
using System.Linq;
using GardaZa.Infrastructure.Entitites;

namespace GardaZa.DataServices
{
    public class BinDataHandler
    {
        private SLCIHSContext db;

        public BinDataHandler(SLCIHSContext db)
        {
            this.db = db;
        }

        

        //Get All Bins
        internal IQueryable<Bin> GetAllBins()
        {
            try
            {
                return db.Set<Bin>();
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
