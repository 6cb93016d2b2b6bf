/*
 * Checks a username and password against the Windows domain through
 * System.DirectoryServices.AccountManagement, returning true only when the domain accepts the
 * pair.
 */
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;

namespace GardaZa.BusinessServices
{
    public partial class AuthProcessor
    {

        /// <summary>
        /// Check User Credentials
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public bool IsValidated(string username, string password)
        {

            const string domain = "CORPDOMAIN";

            using PrincipalContext context = new PrincipalContext(ContextType.Domain, domain);
            // The using declaration above builds a fresh context on each call and disposes it when
            // the method returns.
            bool isValid  =  context.ValidateCredentials(username, password);

            return isValid;
        }
    }
}
