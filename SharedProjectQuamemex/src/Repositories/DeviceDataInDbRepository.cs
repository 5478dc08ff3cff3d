/*
 * Gives the DeviceDataInDbModel table a repository with all of its behaviour inherited from
 * RepositoryAsyncBaseNamed.
 */
using SharedProjectQuamemex.QuamemexModels;
using SharedProjectQuamemex.Repositories;
using SharedProjectQuamemex.RepositoriesAsync;
using SharedLibs;

namespace SharedProjectQuamemex.Repositories
{
    public class DeviceDataInDbRepository : RepositoryAsyncBaseNamed<DeviceDataInDbModel>
    {
        public DeviceDataInDbRepository(SQLite.SQLiteAsyncConnection connection) : base(connection)
        {
        }
    }
}
