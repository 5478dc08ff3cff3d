/*
 * Reads DayDataModel rows through the shared cache. GetListFromParentId filters the in-memory set
 * only, so LoadCache must have run first or the list is empty.
 */
using System.Collections.Generic;
using System.Linq;
using SharedProjectQuamemex.QuamemexModels;
using SQLite;

namespace SharedProjectQuamemex.RepositoriesAsync
{
    public class DayDataRepositoryAsync : RepositoryAsyncBase<DayDataModel>
    {
        public List<DayDataModel> GetListFromParentId(int parentId)
        {
            return _cachedData.Where(x => x.Id == parentId).ToList();
        }

        public DayDataRepositoryAsync(SQLiteAsyncConnection connection) : base(connection)
        {
        }
    }
}
