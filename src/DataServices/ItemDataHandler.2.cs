using Microsoft.AspNetCore.Mvc;
using GardaZa.Infrastructure.Entitites;
using GardaZa.Models;
using System.Linq;
using System;

namespace GardaZa.DataServices
{
    public class ItemDataHandler
    {
        private SLCIHSContext db;
        public ItemDataHandler(SLCIHSContext dbx)
        {
            db = dbx;
        }

        internal ItemGeneralViewModel GetItemGeneralDetails(string itemCode)
        {
            try
            {

                Item item = db.Item.Where(s => s.ItemCode == itemCode).FirstOrDefault();

              
                

                ItemGeneralViewModel _item = new ItemGeneralViewModel()
                {
                    ItemCode = item.ItemCode,
                    ItemName = item.ItemDecsiption,
                };

                return _item;
                
            }
            catch (Exception)
            {
                throw;
            }

        }
    }
}
