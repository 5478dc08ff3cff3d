/*
 * Repository for time and temperature entries that adds a lookup of the entries belonging to one
 * day model, filtered by DayDataModelId from the cached list rather than the database.
 */
using System.Collections.Generic;
using System.Linq;
using SharedProjectQuamemex.QuamemexModels;
using SQLite;

namespace SharedProjectQuamemex.RepositoriesAsync
{
    public class TimeTempRepositoryAsync : RepositoryAsyncBase<TimeTemperatureEntryModel>
    {
        public TimeTempRepositoryAsync(SQLiteAsyncConnection connection)
            : base(connection)
        {
        }

        public List<TimeTemperatureEntryModel> GetFromParentId(int parentId)
        {
            return _cachedData.Where(x => x.DayDataModelId == parentId).ToList();
        }
    }
}
