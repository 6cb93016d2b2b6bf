/*
 * Item service that forwards every call to an ItemDataHandler over the given SLCIHSContext. The
 * plain members list, fetch, add and update items. The Extended region adds a general-details view
 * by item code, an IQueryable of index view models driven by ItemParams, and an item-code check.
 * Methods with try blocks rethrow unchanged.
 */
using System;
using System.Linq;
using GardaZa.DataServices;
using GardaZa.Infrastructure.Entitites;
using GardaZa.Models;

namespace GardaZa.BusinessServices
{
    public class ItemServices
    {
        private ItemDataHandler DataHandler;

        public ItemServices(SLCIHSContext db)
        {
            DataHandler = new ItemDataHandler(db);
        }

        public IQueryable<Item> GetAllItemList()
        {
            return DataHandler.GetAllItems();
        }
        public Item GetByItemId(string Id)
        {
            return DataHandler.GetItemById(Id);
        }

        internal int AddNewItem(Item item)
        {
            try
            {
                int itemAdded = DataHandler.AddNewItem(item);
                return itemAdded;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void Update(Item item)
        {
            try
            {
                DataHandler.UpdateItems(item);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Has a different name from Update(Item), but calls the same data handler method through
        /// its string overload.
        /// </summary>
        public void UpdateItem(string id)
        {
            try
            {
                DataHandler.UpdateItems(id);
            }
            catch (Exception)
            {
                throw;
            }
        }

        #region "Extended"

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

        /// <summary>
        /// Returns a query, not a list, so it runs only when the caller enumerates it.
        /// </summary>
        public IQueryable<ItemIndexViewModel> GetItemMoreDetails(ItemParams item)
        {
            return DataHandler.GetItemMoreDetails(item);
        }

        /// <summary>
        /// Returns whatever ValidateItem reports for the code; the data handler holds the rule
        /// itself.
        /// </summary>
        internal bool Validate(string itemCode)
        {
            try
            {
                bool valid = DataHandler.ValidateItem(itemCode);
                return valid;
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion
    }
}
