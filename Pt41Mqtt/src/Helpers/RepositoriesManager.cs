/*
 * Opens the app's SQLite databases, builds one repository per table or config type, and publishes
 * the loaded configs through static Instance properties. InitSharedConfig reads SharedConfig from
 * its own file. Init opens the main file, and on it replaces SharedConfigRepository and
 * SharedConfig.Instance. Init then loads every cache, wires static delegates on the model classes
 * to these repositories, runs DbInitializer.CreateDb, applies startup values and finally sets
 * App.IsDbReady. Code that waits for IsDbReady can rely on every step before it having run.
 */
using System.Linq;
using System.Threading.Tasks;
using Pt41Mqtt.Data;
using Pt41Mqtt.Database;
using Pt41Mqtt.Repository;
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.QuamemexModels;
using SharedProjectQuamemex.Helpers.FileHelpers;
using SharedProjectQuamemex.Repositories;
using SharedProjectQuamemex.RepositoriesAsync;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;
using SQLite;
using Xamarin.Forms;

namespace Pt41Mqtt.Helpers
{
    public class RepositoriesManager
    {
        /// <summary>
        /// Both connections are opened with storeDateTimeAsTicks, so DateTime columns are stored as
        /// tick counts.
        /// </summary>
        private SQLiteAsyncConnection _connectionAsync;
        private SQLiteAsyncConnection _sharedConfigConnectionAsync;

        public ConfigRepositoryBase<ComProtocolConfig> ComProtocolConfigRepository;
        public ConfigRepositoryBase<SharedConfig> SharedConfigRepository;

        public ConfigRepositoryBase<WifiEtherConfig> WifiEtherConfigRepository;
        public ConfigRepositoryBase<Pt41Shared.Pt41SharedConfig> Pt41SharedConfigConfigRepository;

        public DeviceDataInDbRepository DeviceDataInDbRepository;

        public TimeTempRepositoryAsync TimeTempRepository;
        public DayDataRepositoryAsync DayDataRepository;
        public ZoneRepository ZoneRepository;

        /// <summary>
        /// Uses a separate file from the main database, so SharedConfig can be available before
        /// Init runs.
        /// </summary>
        public async Task InitSharedConfig()
        {
            string pathReserved = DependencyService.Get<IDbFileGetter>().GetLocalFilePath("reserved.db");
            _sharedConfigConnectionAsync = new SQLiteAsyncConnection(pathReserved, storeDateTimeAsTicks: true);
            SharedConfigRepository = new ConfigRepositoryBase<SharedConfig>(_sharedConfigConnectionAsync);
            await SharedConfigRepository.LoadCache();
            SharedConfig.Instance = SharedConfigRepository.GetConfig();
        }

        public async Task Init()
        {
            string path = DependencyService.Get<IDbFileGetter>().GetLocalFilePath("pt41Mqtt.db");
            _connectionAsync = new SQLiteAsyncConnection(path, storeDateTimeAsTicks: true);
            
            ZoneRepository = new ZoneRepository(_connectionAsync);
            DayDataRepository = new DayDataRepositoryAsync(_connectionAsync);
            TimeTempRepository = new TimeTempRepositoryAsync(_connectionAsync);
            DeviceDataInDbRepository = new DeviceDataInDbRepository(_connectionAsync);

            // This repository works on the main database, so after Init both
            // SharedConfigRepository and SharedConfig.Instance come from that file and no longer
            // from the one InitSharedConfig opened.
            SharedConfigRepository = new ConfigRepositoryBase<SharedConfig>(_connectionAsync);
            ComProtocolConfigRepository = new ConfigRepositoryBase<ComProtocolConfig>(_connectionAsync);
            WifiEtherConfigRepository = new ConfigRepositoryBase<WifiEtherConfig>(_connectionAsync);
            Pt41SharedConfigConfigRepository = new ConfigRepositoryBase<Pt41Shared.Pt41SharedConfig>(_connectionAsync);
            
            // Every cache is awaited before its GetConfig call below, so each Instance is read
            // from data loaded from the database.
            await ComProtocolConfigRepository.LoadCache();
            await WifiEtherConfigRepository.LoadCache();
            await Pt41SharedConfigConfigRepository.LoadCache();
            await SharedConfigRepository.LoadCache();

            ComProtocolConfig.Instance = ComProtocolConfigRepository.GetConfig();
            WifiEtherConfig.Instance = WifiEtherConfigRepository.GetConfig();
            Pt41Shared.Pt41SharedConfig.Instance = Pt41SharedConfigConfigRepository.GetConfig();
            SharedConfig.Instance = SharedConfigRepository.GetConfig();
            // Exposes the repository statically, so code holding only the config type can reach
            // its repository.
            Pt41Shared.Pt41SharedConfig.Pt41SharedConfigRepoStatic = Pt41SharedConfigConfigRepository;

            await DeviceDataInDbRepository.LoadCache();
            await ZoneRepository.LoadCache();
            await DayDataRepository.LoadCache();
            await TimeTempRepository.LoadCache();

            // These lambdas read the repository fields each time they run, so they see the
            // repositories as they are when called. They need Init to have completed first.
            DayDataModel.GetProgramsFunc = () => ZoneRepository.GetAll().Cast<ProgramModel>().ToList();
            ProgramModel.DayDataRepository = DayDataRepository;
            DayDataModel.TimeTempFunc = i => TimeTempRepository.GetFromParentId(i);
            await DbInitializer.CreateDb();

            // Runs after every cache and config is loaded, because it reads
            // ComProtocolConfig.Instance and every zone.
            SetInitialStartupValuesAsync();
            
            ((App)Application.Current).IsDbReady = true;
        }

        private void SetInitialStartupValuesAsync()
        {
            // Each start begins as disconnected and out of service mode, whatever was saved
            // before. The selected device's address and port are copied from the saved config.
            ComProtocolConfig.Instance.IsAnyDeviceConnected = false;
            ComProtocolConfig.Instance.IsInServiceMode = false;
            WifiEtherConfig.Instance.IsSamsungModuleOnBoard = true;
            Pt41SpecificData.GetInstance().Pt41AppWidthDataNotGen.SelectedDevice.IpAddress = ComProtocolConfig.Instance.IpAddressOfDevice;
            Pt41SpecificData.GetInstance().Pt41AppWidthDataNotGen.SelectedDevice.PortNumber = ComProtocolConfig.Instance.PortNumber;
            Pt41SpecificData.GetInstance().Pt41AppWidthDataNotGen.SelectedDevice.DeviceType = WebModels.Enums.DeviceType.Pt41OrDt41;
            Pt41SpecificData.GetInstance().AppPropertyChangedHandlerNotGen = new Pt41PropertyChangedHandlerNotGen();

            // Each zone's AutoTemp starts equal to its ProgramTemp.
            foreach (var zone in ZoneRepository.GetAll())
            {
                zone.AutoTemp = zone.ProgramTemp;
            }
        }
    }
}
