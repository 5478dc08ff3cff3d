/*
 * Exports and imports the app's program data as JSON. Loading gathers every program from the
 * repository and flattens their time-temperature entries into one list, alongside the current Pt32
 * and OpenTherm config singletons. Importing deserializes a file and copies fields onto the stored
 * programs and entries that have the same Id. It then saves both sets and copies the configs into
 * their singletons.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using OpenthermDataProject;
using Pt32WifiMqtt.Data;
using SharedHelpers.ExtensionMethods;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.QuamemexModels;
using TimeTemperatureEntryModel = SharedProjectQuamemex.QuamemexModels.TimeTemperatureEntryModel;

namespace Pt32WifiMqtt
{
    public class Pt32DataObject : AppDataObjectBase
    {
        public List<Pt32WifiProgram> Pt32WifiPrograms { get; set; }
        public List<TimeTemperatureEntryModel> TimeTemps { get; set; }
        public Pt32Config Pt32Config { get; set; }
        public OtConfig OtConfig { get; set; }


        public override string SerializeTheData()
        {
            return JsonConvert.SerializeObject(this);
        }

        protected override void LoadAppSpecificDataToTheObject()
        {
            Pt32Config = Pt32Config.Instance;
            Pt32WifiPrograms = Pt32SpecificData.GetInstance().Repositories.ProgramRepository.GetAll().ToList();
            TimeTemps = new List<TimeTemperatureEntryModel>();
            OtConfig = OtConfig.Instance;
            // Entries are gathered across all days of all programs; e.g. 2 programs with 7 days of
            // 4 entries each give 56 entries.
            foreach (var program in Pt32WifiPrograms)
            {
                foreach (var day in program.DayDatas)
                {
                    TimeTemps.AddRange(day.TimeTemperatureEntries);
                }
            }
        }

        protected override async Task<AppDataObjectBase> DeserializeAndLoadDataFromFile(string fileContent)
        {
            var result = JsonConvert.DeserializeObject<Pt32DataObject>(fileContent);
            var allProgramsFromDb = Pt32SpecificData.GetInstance().Repositories.ProgramRepository.GetAll().ToList();
            // Only programs already in the database are updated; an imported program whose Id has
            // no match is ignored and nothing new is created.
            foreach (var programFromDb in allProgramsFromDb)
            {
                var imported = result.Pt32WifiPrograms.FirstOrDefault(x => x.Id == programFromDb.Id);
                if (imported != null)
                {
                    imported.CopyPropertiesTo(programFromDb);
                }
            }

            // Entries are taken from the database programs after the program copy, then matched to
            // imported entries by Id.
            var allTimeTemps = allProgramsFromDb.SelectMany(x => x.DayDatas).SelectMany(x => x.TimeTemperatureEntries)
                .ToList();
            foreach (var timeTempFromDb in allTimeTemps)
            {
                var imported = result.TimeTemps.FirstOrDefault(x => x.Id == timeTempFromDb.Id);
                if (imported != null)
                {
                    imported.CopyPropertiesTo(timeTempFromDb);
                }
            }

            // Entries are saved before their programs; both saves are awaited before the configs
            // are overwritten.
            await Pt32SpecificData.GetInstance().Repositories.TimeTempRepository.SaveItemsAsync(allTimeTemps);
            await Pt32SpecificData.GetInstance().Repositories.ProgramRepository.SaveItemsAsync(allProgramsFromDb);
            result.Pt32Config.CopyTo(Pt32Config.Instance);
            result.OtConfig.CopyTo(OtConfig.Instance);
            // Returns the deserialized object, not the updated database instances.
            return result;
        }
    }
}
