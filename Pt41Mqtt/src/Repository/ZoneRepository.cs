/*
 * Persists zone records in SQLite through the shared async repository base and exposes them
 * through the program-repository interface, so shared code can read and save zones as programs.
 */
using Pt41Mqtt.Domain;
using SharedProjectQuamemex.Abstraction;
using SharedProjectQuamemex.Repositories;
using SharedProjectQuamemex.RepositoriesAsync;
using SQLite;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Pt41Mqtt.Repository
{
    public class ZoneRepository : RepositoryAsyncBase<ZoneModel>, IProgramRepository
    {
        public ZoneRepository(SQLiteAsyncConnection connection) : base(connection)
        {

        }

        public async Task<List<ZoneModel>> GetAllAsync()
        {
            return await Connection.Table<ZoneModel>().ToListAsync();
        }

        public SharedProjectQuamemex.QuamemexModels.ProgramModel GetProgramById(int id)
        {
            return GetById(id);
        }

        public Func<SharedProjectQuamemex.QuamemexModels.ProgramModel, Task> SaveProgramFunc
        {
            get
            {
                // Each get returns a new delegate, and it casts the model it is given to ZoneModel
                // before saving, so callers must hand it a zone.
                return (model) =>
                {
                    return SaveItemAsync((ZoneModel)model);
                };
            }
        }
    }
}
