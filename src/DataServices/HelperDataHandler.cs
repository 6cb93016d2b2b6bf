using GardaZa.Infrastructure.Entitites;
using GardaZa.Models;

namespace GardaZa.DataServices
{
    public class HelperDataHandler
    {
        private SLCIHSContext db;

        /// <summary>
        /// create constructor with some parameters
        /// </summary>
        /// <param name="dbx"></param>
        public HelperDataHandler(SLCIHSContext dbx)
        {
            // The caller's context is kept; this handler does not dispose it.
            this.db = dbx;
        }


    }
}
