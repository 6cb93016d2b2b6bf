/*
 * Service over TestDataHandler that returns the AppRoleUser list and an item's general details by
 * item code, rethrowing any exception unchanged. The item lookup has the same signature as the one
 * in ItemServices but goes through TestDataHandler.
 */
using System;
using System.Collections.Generic;
using GardaZa.DataServices;
using GardaZa.Infrastructure.Entitites;
using GardaZa.Models;

namespace GardaZa.BusinessServices
{
    public class TestServices
    {
        private TestDataHandler DataHandler;

        public TestServices(SLCIHSContext db)
        {
            DataHandler = new TestDataHandler(db);
        }

        internal List<AppRoleUser> GetUserList()
        {
            try
            {
                List<AppRoleUser> userList = DataHandler.GetUserList();
                return userList;
            }
            catch (Exception)
            {
                throw;
            }
        }

        internal ItemGeneralViewModel GetItemGeneralDetails(string itemCode)
        {
            try
            {
                ItemGeneralViewModel item = DataHandler.GetItemGeneralDetails(itemCode);
                return item;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
