using System;
using System.Collections.Generic;
using System.Linq;
using GardaZa.Infrastructure.Entitites;

namespace GardaZa.DataServices
{
    /// <summary>
    /// Writes goods received notes and their details.
    /// </summary>
    public class GrnDataHandler
    {
        private SLCIHSContext db;
        public GrnDataHandler(SLCIHSContext db)
        {
            this.db = db;
        }

        //Add GRN
        internal int AddNewGrn(Grn grn)
        {
            try
            {
                db.Grn.Add(grn);
                db.SaveChanges();
                // Key set by SaveChanges; callers need it to attach detail rows.
                return grn.GrnId;
            }
            catch (Exception)
            {
                throw;
            }
        }

        //Add GRN Detail
        internal string AddNewGrnDetail(GrnDetails grnDetail)
        {
            try
            {
                // Each detail is saved on its own, so a failure part way leaves earlier details
                // stored.
                db.GrnDetails.Add(grnDetail);
                db.SaveChanges();
                return "OK";
            }
            catch (Exception)
            {
                throw;
            }
        }

        //Get GRN Types
        internal List<GrnType> GetGrnTypes()
        {
            try
            {
                var lst = (from s in db.GrnType orderby s.GrnTypeId select s).ToList();
                return lst;
            }
            catch (Exception)
            {
                throw;
            }
        }

        //Refuse a GRN
        internal string CancelGrn(int id)
        {
            try
            {
                var result = db.Grn.Where(s => s.GrnId == id).FirstOrDefault();
                if (result == null)
                {
                    throw new KeyNotFoundException("No GRN found for that ID");
                }
                else
                {
                    // Status id 5 marks the GRN as refused; no journal entry or stock change is
                    // made here.
                    result.GrnStatusId = 5;
                    db.SaveChanges();
                    return "OK";
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
