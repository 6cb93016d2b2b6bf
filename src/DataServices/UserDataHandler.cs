/*
 * Keeps the application's AppRoleUser records and treats ActiveStatus as the mark of a current
 * user. Lookups match on StaffId among active rows only. Removal clears the flag instead of
 * deleting the row, and each write calls SaveChanges at once.
 */
using Microsoft.AspNetCore.Mvc;
using GardaZa.Infrastructure.Entitites;
using System.Collections.Generic;
using System.Linq;
using System;

namespace GardaZa.DataServices
{
    public class UserDataHandler
    {
        private SLCIHSContext db;
        public UserDataHandler(SLCIHSContext dbx)
        {
            db = dbx;
        }

        /// <summary>
        /// add new user to application
        /// </summary>

        internal string AddNewUser(AppRoleUser item)
        {
            try
            {
                // Only an active row counts as existing. Staff removed earlier get a second, new
                // row when added again, while an active user just has the role replaced and gets
                // "Updated".
                AppRoleUser dBItem = db.AppRoleUser.Where(s => s.StaffId == item.StaffId
                && s.ActiveStatus == true).FirstOrDefault();

                if (dBItem == null)
                {
                    // able to add
               
                    db.AppRoleUser.Add(item);
                    db.SaveChanges();
                    return "Added";
                }
                else
                {
                    dBItem.AppRoleId = item.AppRoleId;
                    db.SaveChanges();
                    return "Updated";
                }
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// get application users
        /// </summary>
        internal List<AppRoleUser> GetAllUsers(bool status)
        {
            try
            {
                List<AppRoleUser> userlist;

                // True returns only active users; false returns every user, active or not. Both
                // are ordered by StaffId.
                if(status == true)
                {
                    userlist = db.AppRoleUser.Where(s => s.ActiveStatus == status).
                         OrderBy(s => s.StaffId).ToList();
                }
                else
                {
                    userlist = db.AppRoleUser.OrderBy(s => s.StaffId).ToList();
                }
          

                return userlist;
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// remove Staff from the 
        /// application
        /// </summary>

        internal string RemoveStaff(string staffId)
        {
            try
            {
                AppRoleUser dBItem = db.AppRoleUser.Where(s => s.StaffId == staffId
                 && s.ActiveStatus == true).FirstOrDefault();
                if (dBItem == null)
                {
                    // Unknown staff and staff already removed both get this message rather than an
                    // exception.
                    return "Staff " + staffId + " is not an active user.";
                }

                // The row stays in the table, so GetAllUsers(false) still lists it and AddNewUser
                // will later add a fresh row for the same StaffId.
                dBItem.ActiveStatus = false;
                db.SaveChanges();


                return "OK";
            }
            catch (Exception)
            {
                throw;
            }

        }

        internal bool IsAppUser(string staffId)
        {
            try
            {

                // Counts the active rows for the staff id; any count above zero, duplicates
                // included, means the staff is an app user.
                int response = db.AppRoleUser.Where(s => s.StaffId == staffId && s.ActiveStatus == true).Count();

                if(response > 0)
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

    }
}
