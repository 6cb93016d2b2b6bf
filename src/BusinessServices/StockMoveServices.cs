/*
 * Stock move service that passes a StockMoveGeneralViewModel to StockMoveDataHandler to record it,
 * and reads back the date of the latest stock move as a string.
 */
using System;
using GardaZa.DataServices;
using GardaZa.Infrastructure.Entitites;
using GardaZa.Models;

namespace GardaZa.BusinessServices
{
    public class StockMoveServices
    {
        private StockMoveDataHandler DataHandler;

        public StockMoveServices(SLCIHSContext db)
        {
            DataHandler = new StockMoveDataHandler(db);
        }

        internal void StockMove(StockMoveGeneralViewModel stock)
        {
            try
            {
                DataHandler.StockMove(stock);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Has no try block, so exceptions from the data handler propagate directly.
        /// </summary>
        public string GetStockMoveLastDate()
        {
            return DataHandler.GetStockMoveDate();
        }
    }
}
