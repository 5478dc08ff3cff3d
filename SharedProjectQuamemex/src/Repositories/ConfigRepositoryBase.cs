/*
 * Keeps a single-row settings table for T. LoadCache creates the table, reads every row into the
 * cache and, when the table is empty, inserts a freshly constructed T, so GetConfig has a row to
 * return once Initialized is true.
 */
using System.Linq;
using System.Threading.Tasks;
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.RepositoriesAsync;

namespace SharedProjectQuamemex.Repositories
{
    public class ConfigRepositoryBase<T> : RepositoryAsyncBase<T> where T : ConfigBase,new()
    {
        public bool Initialized = false;
        public ConfigRepositoryBase(SQLite.SQLiteAsyncConnection connection) : base(connection)
        {
        }

        public override async Task LoadCache()
        {
            await Connection.CreateTableAsync<T>();
            var data = await Connection.Table<T>().ToListAsync();
            _cachedData = new System.Collections.Generic.HashSet<T>(data);
            if (_cachedData.Count == 0)
            {
                // SaveItemAsync treats this as an insert because the cache is empty, so
                // CanAddItemFunc can still block it.
                await SaveItemAsync(new T());
            }

            Initialized = true;
        }

        public T GetConfig()
        {
            // Returns the first cached row, or null if LoadCache has not run or the insert was
            // refused.
            return _cachedData.FirstOrDefault();
        }
    }
}
