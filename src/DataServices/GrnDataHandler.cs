/*
 * Stores GRN headers and their detail lines and reads them back for display. All header reads go
 * through GrnHeaders, which inner-joins each GRN to its type, status and airline supplier, so a
 * GRN missing any of those rows is left out of every header result. Detail lines are read
 * separately by GRN ID and joined to their item and unit. AddNewGrn returns the new GrnId, the
 * value detail lines reference through their GrnId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GardaZa.Infrastructure.Entitites;
using GardaZa.Models;
using GardaZa.Models.GRN;

namespace GardaZa.DataServices
{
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
                db.GrnDetails.Add(grnDetail);
                db.SaveChanges();
                // Returns the fixed string "OK" on success; a failure arrives as an exception,
                // never as a different string.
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

        //Get the given GRN headers with their type, status and airline
        private IQueryable<GrnBasicDetails> GrnHeaders(IQueryable<Grn> grns)
        {
            // Composes onto the query it is given and runs nothing itself; the caller's
            // enumeration or FirstOrDefault runs the whole join in the database, and sorting by
            // GrnId descending puts the highest ID first.
            return from g in grns
                   join t in db.GrnType on g.GrnTypeId equals t.GrnTypeId
                   join s in db.StatusMaster on g.GrnStatusId equals s.StatusMasterId
                   join a in db.AirlineSupplier on g.AirlineSupplierId equals a.AirlineSupplierId
                   orderby g.GrnId descending
                   select new GrnBasicDetails
                   {
                       // The ID is turned into text here, so GrnBasicDetails carries grnId as a
                       // string.
                       grnId = g.GrnId.ToString(),
                       grnType = t.GrnType1,
                       grnDate = g.GrnDate,
                       grnStatus = s.Status,
                       grnAirline = a.AirlineSupplierCode,
                       grnNumber = g.GrnNo,
                       invoiceNumber = g.InvoiceNo,
                       remarks = g.Remark
                   };
        }

        //Get All GRN
        internal List<GrnViewModel> GetAllGrn()
        {
            try
            {
                // Enumerating the header query into the list runs it; the list can be typed
                // GrnViewModel because each GrnBasicDetails is assignable to GrnViewModel.
                return new List<GrnViewModel>(GrnHeaders(db.Grn));
            }
            catch (Exception)
            {
                throw;
            }
        }

        //Get GRN header by Id
        internal GrnBasicDetails GetGrnBasicInfo(int id)
        {
            try
            {
                // The ID filter is applied before the joins; the result is null when no GRN has
                // that ID or when its type, status or supplier row is missing.
                return GrnHeaders(db.Grn.Where(g => g.GrnId == id)).FirstOrDefault();
            }
            catch (Exception)
            {
                throw;
            }
        }

        //Get GRN Details by GRN Id
        internal List<GrnDetailsBasicInfoViewModel> GetGrnDetailsBasicInfo(int id)
        {
            try
            {
                // The inner joins drop any detail whose item or unit row is missing, and lines
                // come back in GrnDetailsId order.
                var lst = (from d in db.GrnDetails
                           join i in db.Item on d.ItemId equals i.ItemId
                           join u in db.Set<UnitOfMeasurement>() on i.UomId equals u.UomId
                           where d.GrnId == id
                           orderby d.GrnDetailsId
                           select new GrnDetailsBasicInfoViewModel
                           {
                               // A null ExpiryDate is reported as DateTime.MinValue, so that value
                               // stands for a line without an expiry date.
                               grnId = d.GrnId,
                               itemCode = i.ItemCode,
                               itemName = i.ItemDecsiption,
                               expiryDate = d.ExpiryDate ?? DateTime.MinValue,
                               unit = u.UomCode,
                               receivedQuantity = d.Qty
                           }).ToList();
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
                // A missing ID throws KeyNotFoundException, which the catch below rethrows.
                if (result == null)
                {
                    throw new KeyNotFoundException("No GRN found for that ID");
                }
                else
                {
                    // Only the status ID changes, to 5; the GRN row itself stays.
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
