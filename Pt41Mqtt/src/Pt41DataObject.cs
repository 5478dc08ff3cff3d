/*
 * Saves and restores this app's data as JSON: the zones in Programs, their time-temperature
 * entries and the shared Pt41 config. Loading reads every zone from the zone repository and
 * flattens each zone's DayDatas into TimeTemps. Restoring parses a file and matches its entries to
 * database rows by Id. It then copies matched values across, saves entries then zones, and copies
 * the config into the shared singleton.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Pt41Mqtt.Data;
using Pt41Mqtt.Domain;
using Pt41Shared;
using SharedHelpers.ExtensionMethods;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.QuamemexModels;

namespace Pt41Mqtt
{
  public class Pt41DataObject : AppDataObjectBase
  {
    public List<ZoneModel> Programs { get; set; }

    public List<TimeTemperatureEntryModel> TimeTemps { get; set; }

    public Pt41SharedConfig Pt41Config { get; set; }

    public override string SerializeTheData()
    {
      return JsonConvert.SerializeObject(this);
    }

    protected override void LoadAppSpecificDataToTheObject()
    {
      Pt41Config = Pt41SharedConfig.Instance;

      Programs = Pt41SpecificData.GetInstance()
                                 .Repositories
                                 .ZoneRepository
                                 .GetAll()
                                 .ToList();

      // A flattened list: two zones, each with 7 DayDatas holding 4 entries, give TimeTemps 56
      // entries, which restoring matches by Id.
      TimeTemps = new List<TimeTemperatureEntryModel>();
      foreach (var program in Programs)
      {
        foreach (var dayData in program.DayDatas)
        {
          TimeTemps.AddRange(dayData.TimeTemperatureEntries);
        }
      }
    }

    protected override async Task<AppDataObjectBase> DeserializeAndLoadDataFromFile(string fileContent)
    {
      var dataObject = JsonConvert.DeserializeObject<Pt41DataObject>(fileContent);

      // update programs
      var allProgramsFromDb = Pt41SpecificData.GetInstance()
                                              .Repositories
                                              .ZoneRepository
                                              .GetAll()
                                              .ToList();
      // Only zones already in the database are updated; zones found only in the file are ignored,
      // and database zones absent from the file keep their stored values.
      foreach (var programFromDb in allProgramsFromDb)
      {
        var matchedProgram = dataObject.Programs.FirstOrDefault(x => x.Id == programFromDb.Id);
        if (matchedProgram != null)
          matchedProgram.CopyPropertiesTo(programFromDb);
      }

      // update back temps
      var tempTemps = allProgramsFromDb.SelectMany(x => x.DayDatas)
                                       .SelectMany(x => x.TimeTemperatureEntries)
                                       .ToList();
      // Entries come from the database zones, not the file, so an entry is saved only if it
      // belongs to a zone already stored.
      foreach (var timeTempFromDb in tempTemps)
      {
        var timeTemp = dataObject.TimeTemps.FirstOrDefault(x => x.Id == timeTempFromDb.Id);
        if (timeTemp != null)
          timeTemp.CopyPropertiesTo(timeTempFromDb);
      }

      await Pt41SpecificData.GetInstance().Repositories.TimeTempRepository.SaveItemsAsync(tempTemps);

      await Pt41SpecificData.GetInstance()
                            .Repositories
                            .ZoneRepository
                            .SaveItemsAsync(allProgramsFromDb);

      // The config is copied into the existing Pt41SharedConfig.Instance rather than replacing it,
      // so holders of that singleton see the restored values.
      dataObject.Pt41Config.CopyTo(Pt41SharedConfig.Instance);

      return dataObject;
    }
  }
}
