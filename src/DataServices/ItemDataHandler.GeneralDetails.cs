/*
 * Builds an item's general details from three separate lookups: the item by code, its unit of
 * measurement, and its stock row.
 */
using Microsoft.AspNetCore.Mvc;
using GardaZa.Infrastructure.Entitites;
using GardaZa.Models;
using System.Linq;
using System;

namespace GardaZa.DataServices
{
    public partial class ItemDataHandler
    {
        internal ItemGeneralViewModel GetItemGeneralDetails(string itemCode)
        {
            try
            {

                Item item = db.Item.Where(s => s.ItemCode == itemCode).FirstOrDefault();
                if (item == null)
                {
                    return null;
                }

                UnitOfMeasurement uom = db.Set<UnitOfMeasurement>().Where(u => u.UomId == item.UomId).FirstOrDefault();
                Stock stock = db.Set<Stock>().Where(s => s.ItemId == item.ItemId).FirstOrDefault();

                // A missing unit leaves units null and a missing stock row gives quantity 0. When
                // the item has several stock rows, FirstOrDefault takes whichever one the database
                // returns first.
                ItemGeneralViewModel _item = new ItemGeneralViewModel()
                {
                    itemId = item.ItemId,
                    itemCode = item.ItemCode,
                    itemDecsiption = item.ItemDecsiption,
                    units = uom?.UomCode,
                    quantity = stock?.Qty ?? 0,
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
