/*
 * Decides whether a staff ID is known by looking for App rows whose CreatedUser equals it. Unlike
 * the other handlers, it creates its own SLCIHSContext in the constructor instead of receiving
 * one.
 */
using GardaZa.Infrastructure.Entitites;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GardaZa.DataServices
{
    public class DataProcAuth
    {
        private SLCIHSContext db;

        public DataProcAuth()
        {
            db = new SLCIHSContext();
        }

        //Authenticate User
        internal bool IsAuthenticated(string staffId)
        {
            try
            {
                var query = from s in db.App where s.CreatedUser == staffId select s;
                List<App> list = query.ToList();
                // ToList never returns null, so only the count decides: one or more matching rows
                // gives true.
                if (list != null && list.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void TestFunc01()
        {
            using var db = new SLCIHSContext();
        }
    }
}
