/*
 * Part of AuthProcessor that checks a staff id through DataProcAuth and reports the outcome as a
 * readable message rather than a boolean.
 */
using System;
using GardaZa.DataServices;

namespace GardaZa.BusinessServices
{
    public partial class AuthProcessor
    {
        public AuthProcessor() {
            dataProcAuth = new DataProcAuth();
        }
        private DataProcAuth dataProcAuth;

        /// <summary>
        /// Never throws: success gives a message with the staff id and local time, rejection gives
        /// a fixed text, and any exception gives a failure text with the time.
        /// </summary>
        internal string IsAuthenticated(string staffId)
        {
            try
            {
                bool okFlag = dataProcAuth.IsAuthenticated(staffId);
                if (okFlag)
                {
                    return $"Test is Authenticated. [{staffId}] - {DateTime.Now}";
                }
                else
                {
                    return "Test Auth is Rejected";
                }
            }
            catch (Exception)
            {
                return $"Test Failed. {DateTime.Now}";
            }
        }
    }
}
