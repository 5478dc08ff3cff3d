/*
 * Repository variant that identifies items by Name instead of by id, working on the base class's
 * cached list and its SQLite connection together. Saving updates the cached item with the same
 * name in place, or inserts a new one if CanAddItemFunc allows it. Deleting removes the named item
 * from both the database and the cache.
 */
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.QuamemexModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace SharedProjectQuamemex.RepositoriesAsync
{
    public class RepositoryAsyncBaseNamed<T>
      : RepositoryAsyncBase<T> where T : IItemWithId, IModelWithName, ICopyAbleModel<T>, new()
    {
        public override event EventHandler CollectionCountModified;

        public RepositoryAsyncBaseNamed(SQLite.SQLiteAsyncConnection connection)
            : base(connection)
        {
        }

        public async Task<bool> SaveItemBasedOnName(T item)
        {
            if (item is null)
            {
                return false;
            }

            if (string.IsNullOrEmpty(item.Name))
            {
                return false;
            }

            bool wasInserted = false;

            // Ordinal, case-sensitive comparison, so "A" and "a" count as different names; the
            // first match wins.
            var oldItem = _cachedData.FirstOrDefault(x => string.Equals(x.Name, item.Name));
            if(oldItem is not null)
            {
                // Copying into the cached instance keeps existing references to it valid; an
                // update returns false.
                item.CopyTo(oldItem, true);
                await Connection.UpdateAsync(oldItem);
            }
            else
            {
                // The count limit is checked only for new names, never for updates.
                if (CanAddItemFunc() == false)
                {
                    Helpers.DialogsManager.ShowError(LocalizationManager.SharedStrings.MaxCountExceeded);
                    return false;
                }

                await Connection.InsertAsync(item);
                _cachedData.Add(item);
                wasInserted = true;
            }

            if (wasInserted)
            {
                // Raised only when an item was inserted, not on update.
                CollectionCountModified?.Invoke(this, null);
            }

            return wasInserted;
        }

        public async Task<bool> DeleteBasedOnName(T item)
        {
            // item must not be null, since its Name is read here.
            var dataToBeDeleted = _cachedData.FirstOrDefault(x => x.Name == item.Name);
            if (dataToBeDeleted is not null)
            {
                await Connection.DeleteAsync(dataToBeDeleted);
                _cachedData.Remove(dataToBeDeleted);

                return true;
            }

            return false;
        }
    }
}
