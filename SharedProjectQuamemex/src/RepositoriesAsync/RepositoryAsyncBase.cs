/*
 * Provides cache-backed async SQLite storage for a single item type. LoadCache fills a HashSet
 * from the table, and from then on reads use only that set. Saves and deletes write to the
 * database first and then change the set, raising CollectionCountModified when the count changes.
 * The set's Contains check decides whether an item is inserted or updated, so T's equality rules
 * control that choice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.QuamemexModels;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.LocalizationManager;
using SQLite;


namespace SharedProjectQuamemex.RepositoriesAsync
{
    public class MaxItemsCountExceededException : Exception
    {
        /// <summary>
        /// Carries the item limit alongside the message so a catcher can show the number.
        /// </summary>
        public int MaxCount { get; }

        public MaxItemsCountExceededException(int maxCount, string message) : base(message)
        {
            this.MaxCount = maxCount;
        }
    }

    public abstract class RepositoryAsyncBase<T> where T : CustomTypes.IItemWithId, new()
    {
        /// <summary>
        /// SaveItemAsync calls this before each insert; when it returns false the item is not
        /// written. The default always allows the insert.
        /// </summary>
        public virtual Func<bool> CanAddItemFunc { get; } = () => true;

        public SQLiteAsyncConnection Connection { get; set; } = null;

        /// <summary>
        /// Uses HashSet's default comparer, so Contains and Remove depend on how T implements
        /// Equals and GetHashCode, not on Id alone.
        /// </summary>
        protected HashSet<T> _cachedData = new HashSet<T>();

        public RepositoryAsyncBase(SQLiteAsyncConnection connection)
        {
            this.Connection = connection;
        }

        /// <summary>
        /// Creates the table only; the cache stays as it is until LoadCache runs.
        /// </summary>
        public virtual async Task Init()
        {
            await Connection.CreateTableAsync<T>();
        }

        /// <summary>
        /// Stores method to get default items if database is empty
        /// </summary>
        public virtual Func<List<T>> GetAllDefaultItems { get; } = null;
        /// <summary>
        /// Raised with null args after inserts and deletes, not after plain updates.
        /// </summary>
        public virtual event EventHandler CollectionCountModified;


        /// <summary>
        /// Replaces the whole cache with the table's current rows, dropping any cached items that
        /// were never written.
        /// </summary>
        public virtual async Task LoadCache()
        {
            await Connection.CreateTableAsync<T>();
            var data = await Connection.Table<T>().ToListAsync();
            _cachedData = new HashSet<T>(data);
        }


        /// <summary>
        /// Задача: удалить все записи в данном репозитории (то есть записи одного типа, доступны через этот репозиторий)
        /// </summary>
        public async Task DeleteAll()
        {
            // The database is cleared before the cache, so a failed delete throws and leaves the
            // cache unchanged.
            await Connection.DeleteAllAsync<T>();
            _cachedData.Clear();
            CollectionCountModified?.Invoke(this, null);
        }

        /// <summary>
        /// Задача: удалить одну запись в данном репозитории
        /// </summary>
        /// <param name="item">Объект который(данные которого) необходимо удалить</param>
        /// <param name="shouldFireCollChanged">Должно ли какое-то окно быть оповещено про то что было удаление. Например для того чтобы убрать лоадер, как только ВСЕ записи будут удалены</param>
        /// <returns>Было ли удаление</returns>
        public async Task<bool> DeleteItem(T item, bool shouldFireCollChanged = true)
        {
            if (item == null)
                return false;


            // An item missing from the cache is not deleted, even if a row with its Id exists in
            // the table. The delete itself goes by Id.
            if (_cachedData.Contains(item))
            {
                await Connection.DeleteAsync<T>(item.Id);
                _cachedData.Remove(item);
                if (shouldFireCollChanged)
                    CollectionCountModified?.Invoke(this, null);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Задача: удалить несколько записей в данном репозитории
        /// </summary>
        /// <param name="items">Объекты которые(данные которых) необходимо удалить</param>
        /// <returns>Awaitable task</returns>
        public async Task DeleteItems(IEnumerable<T> items)
        {
            if (items == null)
                return;
            // Suppresses the event for each item and raises it once if any item was deleted. With
            // [uncached a, cached b], a returns false, b returns true and one event fires.
            var wasDeleted = false;

            foreach (var item in items)
            {
                if (!wasDeleted)
                    wasDeleted = await DeleteItem(item, false);
                else
                    await DeleteItem(item, false);
            }

            if (wasDeleted)
                CollectionCountModified?.Invoke(this, null);
        }

        /// <summary>
        /// Задача: вставить или обновить существующую запись в БД
        /// </summary>
        /// <param name="item">Объект который(данные которого) необходимо вставить/обновить</param>
        /// <returns>Было ли добавление</returns>
        public async Task<bool> SaveItemAsync(T item)
        {
            if (item == null)
                return false;

            // Items that use serialized properties get SeralizeAll before the write, so the stored
            // columns match their current values.
            if (item is IModelWithSerializedProperties clss)
                clss.SeralizeAll();

            bool wasInserted = false;
            await Task.Run(async () =>
            {
                var wasAddedPreviously = _cachedData.Contains(item);
                // Id 0 means the item was never stored. A nonzero Id that is not in the cache is
                // also inserted; for example, Id 5 after the cache was reloaded without it.
                if (item.Id == 0 || (!wasAddedPreviously)) //0 is when new item, when user just created it
                {
                    // A refused insert shows an error dialog and returns false without touching
                    // the database or the cache.
                    if (!CanAddItemFunc.Invoke())
                    {
                        DialogsManager.ShowError(SharedStrings.MaxCountExceeded);
                        wasInserted = false;
                        return;
                    }

                    await Connection.InsertAsync(item);
                    _cachedData.Add(item);
                    wasInserted = true;
                }
                else
                {
                    // Updates return false and raise no event because the count does not change.
                    await Connection.UpdateAsync(item);
                    wasInserted = false;
                }

                if (wasInserted)
                {
                    CollectionCountModified?.Invoke(this, null);
                }
            });
            // wasInserted is assigned inside the awaited Task.Run, so its final value is ready
            // here.
            return wasInserted;
        }

        /// <summary>
        /// Sorts the list into inserts and updates with the same rule as SaveItemAsync, writes each
        /// group in one batch, and returns true only if something was inserted. A null or empty
        /// list, or any exception, returns false.
        /// </summary>
        public async Task<bool> SaveItemsAsync(List<T> dataToBeSaved)
        {
            try
            {
                if (dataToBeSaved == null || dataToBeSaved.Count == 0)
                    return false;

                // Only the first element's type is checked; each element is then cast to the
                // interface.
                if (dataToBeSaved[0] is IModelWithSerializedProperties)
                {
                    for (int i = 0; i < dataToBeSaved.Count; i++)
                    {
                        var item = (IModelWithSerializedProperties)dataToBeSaved[i];
                        item.SeralizeAll();
                    }
                }

                List<T> dataToBeUpdated = new List<T>();
                List<T> dataToBeInserted = new List<T>();

                for (int i = 0; i < dataToBeSaved.Count; i++)
                {
                    bool wasAddedPreviously = false;

                    wasAddedPreviously = _cachedData.Contains(dataToBeSaved[i]);

                    if (dataToBeSaved[i].Id == 0 || (!wasAddedPreviously)) //0 means that id has not been assigned yet
                    {
                        dataToBeInserted.Add(dataToBeSaved[i]);
                    }
                    else
                    {
                        dataToBeUpdated.Add(dataToBeSaved[i]);
                    }
                }

                await Connection.InsertAllAsync(dataToBeInserted);
                await Connection.UpdateAllAsync(dataToBeUpdated);

                // The cache gains the inserted items and the event fires once, and only when the
                // insert batch was non-empty.
                if (dataToBeInserted.Count != 0)
                {
                    foreach (var inserted in dataToBeInserted)
                    {
                        _cachedData.Add(inserted);
                    }

                    CollectionCountModified?.Invoke(this, null);
                }

                return dataToBeInserted.Count != 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns a copy, so callers can change the set without changing the cache. An empty cache
        /// is seeded from GetAllDefaultItems when one is provided.
        /// </summary>
        public virtual HashSet<T> GetAll()
        {
            if (_cachedData == null)
                _cachedData = new HashSet<T>(Connection.Table<T>().ToListAsync().Result);

            if (_cachedData.Count == 0 && GetAllDefaultItems != null)
            {
                _cachedData = new HashSet<T>(GetAllDefaultItems());
                Connection.InsertAllAsync(_cachedData);
            }
            if (_cachedData == null)
                return new HashSet<T>();
            else
                return new HashSet<T>(_cachedData);
        }

        public int GetCount()
        {
            // Reads the cached count without querying the database.
            if (_cachedData == null || _cachedData.Count == 0)
                return 0;
            return _cachedData.Count;
        }

        public T GetById(int id)
        {
            // Searches the cache only and returns default(T) when no item has the Id.
            return _cachedData.FirstOrDefault(x => x.Id == id);
        }
    }
}
