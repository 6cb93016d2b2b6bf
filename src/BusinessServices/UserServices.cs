/*
 * User service that combines application user records, stored through a UserDataHandler over the
 * given context, with a domain credential check through System.DirectoryServices. AddNewUser fills
 * in audit and validity fields before storing, GetAllUsers maps a status word to a boolean filter,
 * and RemoveStaff turns the data handler's result into a message. IsValid does not use the context
 * and binds to the directory with the supplied credentials.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Linq;
using System.Text;
using GardaZa.DataServices;
using GardaZa.Infrastructure.Entitites;

namespace GardaZa.BusinessServices
{
    public class UserServices
    {
        private UserDataHandler DataHandler;

        public UserServices(SLCIHSContext db)
        {
            DataHandler = new UserDataHandler(db);
        }

        /// <summary>
        /// Overwrites CreatedBy, ActiveStatus, FromDate and ToDate whatever the caller set, so the
        /// user becomes active from the current local time for five years.
        /// </summary>
        internal string AddNewUser(AppRoleUser item, string createdBy)
        {
            try
            {
                item.CreatedBy = createdBy;
                item.ActiveStatus = true;
                item.FromDate = DateTime.Now;
                item.ToDate = item.FromDate.AddYears(5);


                string addedUser = DataHandler.AddNewUser(item);
                return addedUser;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Only a word equal to ACTIVE after ToUpper, such as "active", selects active users. Any
        /// other word, such as "Inactive", selects inactive ones, and a null word throws inside the
        /// try and is rethrown.
        /// </summary>
        internal List<AppRoleUser> GetAllUsers(string statusPara)
        {
            bool activeStatus = false;
            try
            {
                if(statusPara.ToUpper() == "ACTIVE") {
                    activeStatus = true;
                }
                List<AppRoleUser> userList = DataHandler.GetAllUsers(activeStatus);
                return userList;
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
                bool okFlag = DataHandler.IsAppUser(staffId);
                return okFlag;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reading NativeObject forces a bind with the given credentials, so bad credentials or an
        /// unreachable domain throw and give false. Once the bind succeeds, the method returns
        /// true.
        /// </summary>
        public bool IsValid(string Username, string Password, string Domain)
        {

            DirectoryEntry entry = new DirectoryEntry(Domain, Username, Password, AuthenticationTypes.Secure);

            try
            {
                Object obj = entry.NativeObject;
                DirectorySearcher search = new DirectorySearcher(entry);

                search.Filter = "(SAMAccountName=" + EscapeLdapFilterValue(Username) + ")";
                search.PropertiesToLoad.Add("cn");

                if (search == null)
                {
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                // Runs on every path, including the false returns from the catch.
                entry.Dispose();
            }
        }

        /// <summary>
        /// Escapes backslash, asterisk, parentheses and NUL as a backslash plus two hex digits, so
        /// "a(b)*" becomes "a\28b\29\2a". Null or empty input is returned as is.
        /// </summary>
        private static string EscapeLdapFilterValue(string value)
        {
            if (string.IsNullOrEmpty(value)) return value;
            StringBuilder escaped = new StringBuilder();
            foreach (char c in value)
            {
                switch (c)
                {
                    case '\\': escaped.Append("\\5c"); break;
                    case '*': escaped.Append("\\2a"); break;
                    case '(': escaped.Append("\\28"); break;
                    case ')': escaped.Append("\\29"); break;
                    case '\0': escaped.Append("\\00"); break;
                    default: escaped.Append(c); break;
                }
            }
            return escaped.ToString();
        }

        /// <summary>
        /// Passes any result other than "OK" back unchanged; "OK" for staff S1 becomes "OK. Removed
        /// Staff S1 !".
        /// </summary>
        internal string RemoveStaff(string staffId)
        {
            try
            {
                string result = DataHandler.RemoveStaff(staffId);
                if (result != "OK")
                {
                    return result;
                }
                return "OK. Removed Staff " + staffId + " !" ;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
