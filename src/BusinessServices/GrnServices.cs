/*
 * Business-layer pass-through for goods received notes: each method forwards to a GrnDataHandler
 * built over the given SLCIHSContext and returns its result unchanged. It covers adding a GRN
 * header and its detail lines, reading GRN types, listings and per-GRN summaries, and cancelling a
 * GRN. Every method rethrows exceptions unchanged, so failures from the data layer reach the
 * caller as they were raised.
 */
using System;
using System.Collections.Generic;
using GardaZa.DataServices;
using GardaZa.Infrastructure.Entitites;
using GardaZa.Models;
using GardaZa.Models.GRN;

namespace GardaZa.BusinessServices
{
    public class GrnServices
    {
        private GrnDataHandler DataHandler;

        public GrnServices(SLCIHSContext db)
        {
            DataHandler = new GrnDataHandler(db);
        }

        /// <summary>
        /// Returns the int id that the data handler assigns to the new GRN header.
        /// </summary>
        internal int AddNewGrn(Grn grn)
        {
            try
            {
                int grnId = DataHandler.AddNewGrn(grn);
                return grnId;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Detail ids come back as strings, unlike the int id of the header.
        /// </summary>
        internal string AddNewGrnDetail(GrnDetails grnDetail)
        {
            try
            {
                string grnDetailsId = DataHandler.AddNewGrnDetail(grnDetail);
                return grnDetailsId;
            }
            catch (Exception)
            {
                throw;
            }
        }

        internal List<GrnType> GetGrnTypes()
        {
            try
            {
                List<GrnType> grnTypes = DataHandler.GetGrnTypes();
                return grnTypes;
            }
            catch (Exception)
            {
                throw;
            }
        }

        internal List<GrnViewModel> GetAllGrn()
        {
            try
            {
                List<GrnViewModel> grnList = DataHandler.GetAllGrn();
                return grnList;
            }
            catch (Exception)
            {
                throw;
            }
        }

        internal GrnBasicDetails GetGrnBasicInfo(int id)
        {
            try
            {
                GrnBasicDetails grnBasicInfo = DataHandler.GetGrnBasicInfo(id);
                return grnBasicInfo;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Takes the same int GRN id as GetGrnBasicInfo and returns that GRN's detail lines as a
        /// list.
        /// </summary>
        internal List<GrnDetailsBasicInfoViewModel> GetGrnDetailsBasicInfo(int id)
        {
            try
            {
                List<GrnDetailsBasicInfoViewModel> grnDetailsBasicInfo =
                    DataHandler.GetGrnDetailsBasicInfo(id);
                return grnDetailsBasicInfo;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the data handler's result flag as a string; its values are defined by CancelGrn
        /// in the data handler.
        /// </summary>
        internal string CancelGrn(int id)
        {
            try
            {
                string resultFlag = DataHandler.CancelGrn(id);
                return resultFlag;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
