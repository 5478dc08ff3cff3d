/*
 * Opens the app's SQLite database and builds every repository on one shared async connection. Init
 * creates the repositories, awaits each cache load in turn, then publishes the loaded configs into
 * the static Instance fields and wires static delegates on the config and program models to these
 * repositories. The static instances and delegates are therefore usable only after Init has
 * completed. It finishes by resetting startup flags and setting the app's IsDbReady.
 */
using OpenthermDataProject;
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.Helpers.FileHelpers;
using SharedProjectQuamemex.Models;
using Pt32WifiMqtt.Data;
using SharedProjectQuamemex.Repositories;
using SharedProjectQuamemex.RepositoriesAsync;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using SQLite;
using SharedProjectQuamemex.QuamemexModels;
using SharedProjectQuamemex.Pages;

namespace Pt32WifiMqtt.Helpers
{
    public class RepositoriesManager
    {
        public SQLiteAsyncConnection _connectionAsync;
        public ConfigRepositoryBase<ComProtocolConfig> ComProtocolConfigRepository;
        public ConfigRepositoryBase<SharedConfig> SharedConfigRepository;
        public ConfigRepositoryBase<WifiEtherConfig> WifiEtherConfigRepository;
        public ConfigRepositoryBase<Pt32Config> Pt32ConfigConfigRepository;
        public ConfigRepositoryBase<OtConfig> OtConfigRepository;
        public Pt32ProgramRepositoryAsync ProgramRepository;
        public TimeTempRepositoryAsync TimeTempRepository;
        public DayDataRepositoryAsync DayDataRepository;
        public DeviceDataInDbRepository DeviceDataInDbRepository;
        /// <summary>
        /// Full path of the database file, resolved through the platform service.
        /// </summary>
        string _dbPath;

        public async Task Init()
        {
            _dbPath = DependencyService.Get<IDbFileGetter>().GetLocalFilePath("pt32Wfi.db");
            // With storeDateTimeAsTicks set, DateTime values are stored as tick counts; changing
            // this setting changes how existing stored dates are read.
            _connectionAsync = new SQLiteAsyncConnection(_dbPath, storeDateTimeAsTicks: true);
            _connectionAsync.GetBusyTimeout();
            ProgramRepository = new Pt32ProgramRepositoryAsync(_connectionAsync);
            DayDataRepository = new DayDataRepositoryAsync(_connectionAsync);
            TimeTempRepository = new TimeTempRepositoryAsync(_connectionAsync);
            ComProtocolConfigRepository = new ConfigRepositoryBase<ComProtocolConfig>(_connectionAsync);
            WifiEtherConfigRepository = new ConfigRepositoryBase<WifiEtherConfig>(_connectionAsync);
            OtConfigRepository = new ConfigRepositoryBase<OtConfig>(_connectionAsync);
            SharedConfigRepository = new ConfigRepositoryBase<SharedConfig>(_connectionAsync);
            Pt32ConfigConfigRepository = new ConfigRepositoryBase<Pt32Config>(_connectionAsync);
            DeviceDataInDbRepository = new DeviceDataInDbRepository(_connectionAsync);


            // All caches are awaited one after another before any config or program is read below.
            await ComProtocolConfigRepository.LoadCache();
            await WifiEtherConfigRepository.LoadCache();
            await SharedConfigRepository.LoadCache();
            await Pt32ConfigConfigRepository.LoadCache();
            await DeviceDataInDbRepository.LoadCache();

            await OtConfigRepository.LoadCache();
            await ProgramRepository.LoadCache();
            await DayDataRepository.LoadCache();
            await TimeTempRepository.LoadCache();

            OtConfig.OtConfigRepoStatic = OtConfigRepository;
            OtConfig.Instance = OtConfigRepository.GetConfig();
            // The program with Id 10 becomes TuvProgram; FirstOrDefault leaves it null when no
            // such program exists.
            OtConfig.Instance.TuvProgram = ProgramRepository.GetAll().FirstOrDefault(x => x.Id == 10);
            ComProtocolConfig.Instance = ComProtocolConfigRepository.GetConfig();
            WifiEtherConfig.Instance = WifiEtherConfigRepository.GetConfig();
            SharedConfig.Instance = SharedConfigRepository.GetConfig();
            Pt32Config.Instance = Pt32ConfigConfigRepository.GetConfig();
            // These delegates query the repositories each time they are invoked, not just once
            // here.
            DayDataModel.GetProgramsFunc = () => ProgramRepository.GetAll().Cast<ProgramModel>().ToList();
            ProgramModel.DayDataRepository = DayDataRepository;
            DayDataModel.TimeTempFunc = (i => TimeTempRepository.GetFromParentId(i));
            // Must run after the Instance assignments above, since it writes to OtConfig.Instance
            // and WifiEtherConfig.Instance.
            SetInitialStartupValues();
            ((AppBase)Application.Current).IsDbReady = true;
        }

        void SetInitialStartupValues()
        {
            // Uses the same program Id 10 as TuvProgram above.
            OtConfig.GetTuvProgramFunc = () => ProgramRepository.GetProgramById(10);
            OtConfig.Instance.IsTuvAutoSelected = ComProtocolConfig.Instance.IsAutoModeSelected;
            OtConfig.Instance.IsCurveAutoManuSelectorVisible = true;
            OtConfig.Instance.IsEquithermSwitchVisible = true;
            WifiEtherConfig.Instance.IsSamsungModuleOnBoard = true;
            // Connection and service-mode flags start as false on every launch, whatever values
            // were loaded from the database.
            WifiEtherConfigRepository.GetConfig().IsWifiEtherDeviceConnected = false;
            ComProtocolConfigRepository.GetConfig().IsInServiceMode = false;
            ComProtocolConfigRepository.GetConfig().IsAnyDeviceConnected = false;
        }
    }
}
