/*
 * Supplies this app's settings and services to the shared app framework through one lazily created
 * instance returned by GetInstance. It overrides the base members with this app's device types,
 * multimessage payload limits, counter-reset actions and repository accessors. Most properties
 * read from Repositories, AppData or the selected device, so Init must finish before they are
 * read. Init builds the repositories first and then the objects that depend on them.
 */
using Pt32WifiMqtt.AppSpecificProtocol;
using Pt32WifiMqtt.Helpers;
using Pt32WifiMqtt.Views;
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.QuamemexModels;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.Helpers.ComProtocolHelpers;
using SharedProjectQuamemex.Models;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.Repositories;
using SharedProjectQuamemex.RepositoriesAsync;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;
using OpenthermDataProject;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using WebModels.Enums;
using AppType = WebModels.Enums.AppType;

namespace Pt32WifiMqtt.Data
{
    public class Pt32SpecificData : AppSpecificDataBase
    {
        /// <summary>
        /// Created and started inside Init; it is null until then.
        /// </summary>
        public TimersManager Timers;
        /// <summary>
        /// Backing field for GetInstance. The first call creates it and every later call returns
        /// the same object.
        /// </summary>
        private static Pt32SpecificData _instance;

        public override int MaxMultimessageMessagePayloadLength => 200;
        /// <summary>
        /// Read again on every access, so the result follows the currently selected device.
        /// FT22_WIFI_v3 and FT32GH always get 212. PT32GSM gets 212 only when
        /// GetIsFirmwareHigher(version, 19, 2) is true, and 100 otherwise. PT32WIFIGH works the
        /// same way with (17, 3). Any other device type gets 100.
        /// </summary>
        public override int MaxMultimessageResponsePayloadLength
        {
            get
            {
                int lengthForMaxFirmware = 212;
                if (Pt32AppWidthDataNotGen.SelectedDevice.DeviceType == DeviceType.FT22_WIFI_v3 ||
                    Pt32AppWidthDataNotGen.SelectedDevice.DeviceType == DeviceType.FT32GH)
                {
                    return lengthForMaxFirmware;
                }

                if (Pt32AppWidthDataNotGen.SelectedDevice.DeviceType == DeviceType.PT32GSM)
                {
                    return FirmwareVersionHelper
                        .GetIsFirmwareHigher(this.Pt32AppWidthDataNotGen.SelectedDevice.FirmwareVersion, 19, 2)
                        ? lengthForMaxFirmware
                        : 100;
                }
                if (Pt32AppWidthDataNotGen.SelectedDevice.DeviceType == DeviceType.PT32WIFIGH)
                {
                    return FirmwareVersionHelper
                        .GetIsFirmwareHigher(this.Pt32AppWidthDataNotGen.SelectedDevice.FirmwareVersion, 17, 3)
                        ? lengthForMaxFirmware
                        : 100;
                }

                return 100;
            }
        }

        public override MessageBase MessageToBeSendAfterHolidayChanged =>
            MessagesHelper.GetSendThermStatusMessage(false);

        /// <summary>
        /// Maps each counter marker interface to an action that sets the matching ComProtocolConfig
        /// counter to 0. The reset happens only when the message implements that interface and its
        /// Should... flag is true. A new dictionary is built on every read.
        /// </summary>
        public override Dictionary<Type, Action<MessageBase>> CounterChangerTypesAndResetActions =>
            new Dictionary<Type, Action<MessageBase>>
            {
                {
                    typeof(ICounterChanger), message =>
                    {
                        if (message is ICounterChanger counterChanger && counterChanger.ShouldChangeCounter)
                            ComProtocolConfig.Instance.Counter = 0;
                    }
                },
                {
                    typeof(IProgramCounterChanger), message =>
                    {
                        if (message is IProgramCounterChanger counterChanger && counterChanger.ShouldChangeProgramCounter)
                            ComProtocolConfig.Instance.ProgramCounter = 0;
                    }
                },
                {
                    typeof(IConstantsCounterChanger), message =>
                    {
                        if (message is IConstantsCounterChanger counterChanger && counterChanger.ShouldChangeConstantsCounter)
                            ComProtocolConfig.Instance.ConstantsCounter = 0;
                    }
                },
            };

        public override bool IsUsingMessagesIdentification => 
            false;


        public string AppVersion => "14.2.0";

        /// <summary>
        /// True only when the connected WifiEther device type is WifiType.
        /// </summary>
        public override bool IsEthernetPossible => WifiEtherConfig.Instance.ConnectedWifiEtherDeviceType == WifiEtherConfig.PreDeviceType.WifiType;

        public override Func<Task> FuncToDoIfFromDevice => null;

        public override List<MessageBase> MessagesToBeSendAfterAllOtherLoadedFromDevice => null;

        public ConfigRepositoryBase<Pt32Config> Pt32WifiConfigRepository => Repositories.Pt32ConfigConfigRepository;

        public override MessagesContainerBase MessagesContainer { get; set; }

        public override AppPropertyChangedNotGenericBase AppPropertyChangedHandlerNotGen { get; set; }

        public RepositoriesManager Repositories { get; set; }


        public AppPropertyChangedHandlers<Pt32WifiProgram> AppHandlers { get; set; }

        public Pt32AppWidthDataNoGeneric Pt32AppWidthDataNotGen { get; set; }
        public override AppWidthDataBaseNotGeneric AppWidthDataNotGen => Pt32AppWidthDataNotGen;
        public AppWidthData AppData { get; set; }

        /// <summary>
        /// Calls GetConfig on every access rather than caching the config object.
        /// </summary>
        public Pt32Config Pt32WifiConfig => Repositories.Pt32ConfigConfigRepository.GetConfig();

        public override List<DeviceType> DeviceTypesInTheApp =>
            new List<DeviceType> { DeviceType.PT32GSM, DeviceType.PT32WIFIGH, DeviceType.FT22_WIFI_v3, DeviceType.FT32GH };

        public override AppType AppType => AppType.WifiDevicesWithoutThermometer;

        public override DayDataModel SelectedDayData => AppData.SelectedDayData;

        /// <summary>
        /// The order matters. Repositories.Init is awaited before AppWidthData, the config reads
        /// and the handlers use the repositories. AppData must exist before
        /// AppPropertyChangedHandlers is given it.
        /// </summary>
        public override async Task Init()
        {
            AppDataObject = new Pt32DataObject();

            Repositories = new RepositoriesManager();
            await Repositories.Init();


            // Init does not assign Pt32AppWidthDataNotGen, so it must already be set on the
            // singleton before Init runs. The last stored login and password are copied into the
            // user being edited.
            GetInstance().AppWidthDataNotGen.SelectedUserForEditing.Login = SharedConfig.Instance.LastLoggedUserName;
            GetInstance().AppWidthDataNotGen.SelectedUserForEditing.Password = SharedConfig.Instance.LastLoggedUserPassword;


            AppPropertyChangedHandlerNotGen = new Pt32PropertyChangedHandlerNotGen();
            AppPropertyChangedHandlerNotGen.Init();

            LanguageHelper.LoadLanguageFromIndex(); // offline load of language

            Timers = new TimersManager();

            LanguagesOfDeviceHelper =
                LanguageOfDeviceHelper.GetInstance(LanguageOfDeviceHelper.DeviceLanguage.PT32GSM);

            // Receives this object, so it can reach the data that Init has already assigned at
            // this point.
            MessagesContainer = new Pt32WifiMessagesContainer(this);


            AppData = new AppWidthData(Repositories);

            // Timers start before AppHandlers is created and initialised.
            Timers.StartTimers();

            AppHandlers = new AppPropertyChangedHandlers<Pt32WifiProgram>(AppData);
            AppHandlers.Init();

            // When the carousel index is 0, AutoTemp is taken from the selected program's
            // ProgramTemp. For example, a selected program with ProgramTemp 21 gives AutoTemp 21.
            if (Repositories.Pt32ConfigConfigRepository.GetConfig().ImageCarouselSelectedIndex == 0)
            {
                Pt32WifiConfig.AutoTemp = AppData.SelectedProgram.ProgramTemp;
            }

            // A device type with the raw value 0xFF is replaced with PT32GSM. This keeps
            // MaxMultimessageResponsePayloadLength and similar checks on a known type.
            if ((int)Pt32AppWidthDataNotGen.SelectedDevice.DeviceType == 0xFF)
            {
                Pt32AppWidthDataNotGen.SelectedDevice.DeviceType = DeviceType.PT32GSM;
            }
        }

        public override ConfigRepositoryBase<ComProtocolConfig> ComProtocolConfigRepository => Repositories.ComProtocolConfigRepository;

        public override ConfigRepositoryBase<SharedConfig> SharedConfigRepository => Repositories.SharedConfigRepository;

        public override ConfigRepositoryBase<WifiEtherConfig> WifiEtherConfigRepository => Repositories.WifiEtherConfigRepository;

        public override DeviceDataInDbRepository UsedDevicesRepositoryBase => Repositories.DeviceDataInDbRepository;

        public override TimeTempRepositoryAsync TimeTempRepo => Repositories.TimeTempRepository;

        public override IProgramRepository ProgramRepository => Repositories.ProgramRepository;

        public override AppDataObjectBase AppDataObject { get; set; }

        /// <summary>
        /// Evaluated when the singleton is constructed. The cast throws InvalidCastException if the
        /// running application is not App.
        /// </summary>
        private App currnetApp = (App)App.Current;

        /// <summary>
        /// Private, so instances can only come from GetInstance.
        /// </summary>
        private Pt32SpecificData()
        {
        }

        /// <summary>
        /// If AllDevicesView is already on top, it is popped first. After that a new AllDevicesView
        /// is navigated to.
        /// </summary>
        public override void AllDevicesSelected()
        {
            if (currnetApp.NavigationManager.CurrentlyShownItem.TypeOfMainView == typeof(AllDevicesView))
            {
                currnetApp.NavigationManager.PopNavigationItem();
            }
            currnetApp.NavigationManager.NavigateToView(typeof(AllDevicesView), false);
        }

        /// <summary>
        /// Returns a new empty list on each call, so nothing is sent before disconnecting.
        /// </summary>
        public override List<MessageBase> GetMessagesToBeSendBeforeDisconnect()
        {
            return new List<MessageBase>();
        }

        /// <summary>
        /// Lazy creation without locking; the first caller creates the instance.
        /// </summary>
        public static Pt32SpecificData GetInstance()
        {
            if (_instance == null)
                _instance = new Pt32SpecificData();

            return _instance;
        }
    }
}
