/*
 * Reads the full AppRoleUser list, inactive users included, and hands item detail requests to an
 * ItemDataHandler built over the same context.
 */
using Microsoft.AspNetCore.Mvc;
using GardaZa.Infrastructure.Entitites;
using GardaZa.Models;
using System.Collections.Generic;
using System.Linq;
using System;

namespace GardaZa.DataServices
{
    public class TestDataHandler
    {
        private SLCIHSContext db;
        public TestDataHandler(SLCIHSContext dbx)
        {
            db = dbx;
        }

        internal List<AppRoleUser> GetUserList()
        {
            try
            {
                // get user list from db
                List<AppRoleUser> userlist = db.AppRoleUser.ToList();

                return userlist;
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        internal ItemGeneralViewModel GetItemGeneralDetails(string itemCode)
        {
            // A new ItemDataHandler is created on each call and shares this handler's context
            // rather than opening another.
            return new ItemDataHandler(db).GetItemGeneralDetails(itemCode);
        }
    }
}
