/*
 * SQLite-backed repository of Pt32WifiProgram rows, built on the shared async repository base and
 * exposed through IProgramRepository. Default programs come from Pt32WifiProgramDataGenerator with
 * the localized program name. GetProgramsToBeSend filters the programs by the selected device's
 * model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SharedProjectQuamemex;
using LocalizationManager = SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.QuamemexModels;
using SharedProjectQuamemex.Repositories;
using SharedProjectQuamemex.RepositoriesAsync;
using SQLite;

namespace Pt32WifiMqtt.Data
{
    public class Pt32ProgramRepositoryAsync : RepositoryAsyncBase<Pt32WifiProgram>, IProgramRepository
    {
        public override Func<List<Pt32WifiProgram>> GetAllDefaultItems => DefaultItems;

        private List<Pt32WifiProgram> DefaultItems()
        {
            return Pt32WifiProgramDataGenerator.GetPrograms(LocalizationManager.SharedStrings.Program);
        }

        /// <summary>
        /// Reads the DayDataModel rows whose ProgramModelId equals the argument.
        /// </summary>
        public Task<List<DayDataModel>> GetDayDatas(int zoneId)
        {
            return Connection.Table<DayDataModel>().Where(x => x.ProgramModelId == zoneId).ToListAsync();
        }

        public Pt32ProgramRepositoryAsync(SQLiteAsyncConnection connection) : base(connection)
        {
        }

        public async Task<List<Pt32WifiProgram>> GetAllAsync()
        {
            return await Connection.Table<Pt32WifiProgram>().ToListAsync();
        }

        public override HashSet<Pt32WifiProgram> GetAll()
        {
            return base.GetAll();
        }

        public HashSet<Pt32WifiProgram> GetProgramsToBeSend()
        {
            var all = base.GetAll();
            // The program with Id 10 is kept only for OPT models and is removed from the set for
            // all others.
            if (!Pt32SpecificData.GetInstance().Pt32AppWidthDataNotGen.IsOpt)
            {
                all.RemoveWhere(x => x.Id == 10);
            }

            return all;
        }

        public ProgramModel GetProgramById(int id)
        {
            return base.GetById(id);
        }

        /// <summary>
        /// Casts to Pt32WifiProgram, so passing any other ProgramModel throws InvalidCastException
        /// when the function is invoked.
        /// </summary>
        public Func<ProgramModel, Task> SaveProgramFunc => model => SaveItemAsync((Pt32WifiProgram)model);
    }
}
