/*
 * Supplies the Pt41 app's settings to the shared base class by overriding AppSpecificDataBase
 * members. These cover message payload limits, counter-reset actions, device and app type, and
 * repositories exposed through a RepositoriesManager. GetInstance lazily creates one static
 * instance and hands back that same object afterwards. Init must run before any repository-backed
 * property or SelectedDayData is read, because those forward to Repositories and AppData, which
 * only Init creates.
 */
using System;
using System.Collections.Generic;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.Helpers.ComProtocolHelpers;
using Pt41Mqtt.Helpers;
using Pt41Mqtt.Domain;
using WebModels.Enums;
using System.Threading.Tasks;
using SharedProjectQuamemex.RepositoriesAsync;
using SharedProjectQuamemex.CustomTypes;
using Pt41Mqtt.AppSpecificProtocol;
using SharedProjectQuamemex.Repositories;
using SharedProjectQuamemex.QuamemexModels;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.NewComProtocol;

namespace Pt41Mqtt.Data
{
    public class Pt41SpecificData : AppSpecificDataBase
    {
        public TimersManager Timers;

        private static Pt41SpecificData _instance;

        public override int MaxMultimessageResponsePayloadLength => 212;

        
        public override int MaxMultimessageMessagePayloadLength => 200;
        public override MessageBase MessageToBeSendAfterHolidayChanged => null;

        /// <summary>
        /// Each read of this property builds a new dictionary. Every entry maps a message interface
        /// to an action that zeroes the matching counter in the shared ComProtocolConfig singleton
        /// when the message asks for it. A message that does not implement the key interface is
        /// ignored by the `as` check.
        /// </summary>
        public override Dictionary<Type, Action<MessageBase>> CounterChangerTypesAndResetActions => new Dictionary<Type, Action<MessageBase>>
        {
            {
                typeof(ICounterChanger) , (message)=>
                    {
                        var confMes = message as ICounterChanger;
                        if(confMes != null)
                        {
                            // Example: a message implementing ICounterChanger with
                            // ShouldChangeCounter true sets Counter to 0, while false leaves
                            // Counter unchanged.
                            if (confMes.ShouldChangeCounter)
                            {
                                ComProtocolConfig.Instance.Counter = 0;
                            }
                        }
                    }
            },

            {
                typeof(IProgramCounterChanger) , (message)=>
                    {
                        var confMes = message as IProgramCounterChanger;
                        if(confMes != null)
                        {
                            if (confMes.ShouldChangeProgramCounter)
                            {
                                ComProtocolConfig.Instance.ProgramCounter = 0;
                            }
                        }
                    }
            } ,

            {
                typeof(IConstantsCounterChanger) , (message)=>
                    {
                        var confMes = message as IConstantsCounterChanger;
                        if(confMes != null)
                        {
                            if (confMes.ShouldChangeConstantsCounter)
                            {
                                ComProtocolConfig.Instance.ConstantsCounter = 0;
                            }
                        }
                    }
            }
        };

        public override bool IsUsingMessagesIdentification => false;

        public string AppVersion => "2.3.0";

        /// <summary>
        /// Ethernet is offered for every connected device type except SmartQuamemex.
        /// </summary>
        public override bool IsEthernetPossible => SharedProjectQuamemex.WiFiEtherConfiguration.Data.WifiEtherConfig.Instance.ConnectedWifiEtherDeviceType !=
            SharedProjectQuamemex.WiFiEtherConfiguration.Data.WifiEtherConfig.PreDeviceType.SmartQuamemex;

        public override Func<Task> FuncToDoIfFromDevice => null;

        //this is not neccessary for pt41 - in this function we can address.an each new message...
        public override List<MessageBase> MessagesToBeSendAfterAllOtherLoadedFromDevice => null;

        public override MessagesContainerBase MessagesContainer { get; set; }
        public override AppPropertyChangedNotGenericBase AppPropertyChangedHandlerNotGen { get; set; }

        public RepositoriesManager Repositories { get; set; }
        public AppPropertyChangedHandlers<ZoneModel> AppHandlers { get; set; }

        public Pt41AppWidthDataNoGeneric Pt41AppWidthDataNotGen { get; set; }
        /// <summary>
        /// Forwards to Pt41AppWidthDataNotGen, so it returns whatever that setter last stored, or
        /// null until it is assigned.
        /// </summary>
        public override AppWidthDataBaseNotGeneric AppWidthDataNotGen => Pt41AppWidthDataNotGen;


        public AppWidthData AppData { get; set; }

        /// <summary>
        /// Here we specify the types of the devices that we will want to use in the app
        /// </summary>
        public override List<DeviceType> DeviceTypesInTheApp => new List<DeviceType> { DeviceType.Pt41 };
            
        public override AppType AppType => AppType.Pt41;

        /// <summary>
        /// Forwards to AppData, which Init creates; reading this before Init throws a
        /// NullReferenceException.
        /// </summary>
        public override DayDataModel SelectedDayData => AppData.SelectedDayData;

        public override async Task Init()
        {
            AppDataObject = new Pt41DataObject();
            Repositories = new RepositoriesManager();
            // Awaited before the rest of setup, so the repository-backed overrides return loaded
            // repositories for every step that follows.
            await Repositories.Init();

            // Copies the last logged-in user name and password from SharedConfig into the user
            // selected for editing. The call goes through the static instance rather than through
            // this object.
            GetInstance().AppWidthDataNotGen.SelectedUserForEditing.Login = SharedConfig.Instance.LastLoggedUserName;
            GetInstance().AppWidthDataNotGen.SelectedUserForEditing.Password = SharedConfig.Instance.LastLoggedUserPassword;

            // The handler is stored in the base property first, then initialised.
            AppPropertyChangedHandlerNotGen = new Pt41PropertyChangedHandlerNotGen();
            AppPropertyChangedHandlerNotGen.Init();

            SharedProjectQuamemex.Helpers.LanguageHelper.LoadLanguageFromIndex();
            Timers = new TimersManager();

            LanguagesOfDeviceHelper = new LanguageOfDeviceHelper(LanguageOfDeviceHelper.DeviceLanguage.SecondLanguage);

            // The container receives this object and is created after the repositories and the
            // property-change handler already exist.
            MessagesContainer = new Pt41MessagesContainer(this);
            AppData = new AppWidthData();
            // Timers start once AppData exists, and AppHandlers is then built over that same
            // AppData instance.
            Timers.StartTimers();
            AppHandlers = new AppPropertyChangedHandlers<ZoneModel>(AppData);
            AppHandlers.Init();
        }

        /// <summary>
        /// Each repository override forwards to the matching member of Repositories, so reading any
        /// of them before Init assigns Repositories throws a NullReferenceException.
        /// </summary>
        public override ConfigRepositoryBase<ComProtocolConfig> ComProtocolConfigRepository => Repositories.ComProtocolConfigRepository;

        public override ConfigRepositoryBase<SharedConfig> SharedConfigRepository => Repositories.SharedConfigRepository;

        public override ConfigRepositoryBase<SharedProjectQuamemex.WiFiEtherConfiguration.Data.WifiEtherConfig> WifiEtherConfigRepository => Repositories.WifiEtherConfigRepository;

        public override DeviceDataInDbRepository UsedDevicesRepositoryBase => Repositories.DeviceDataInDbRepository;

        public override TimeTempRepositoryAsync TimeTempRepo => Repositories.TimeTempRepository;

        /// <summary>
        /// The program repository handed to the base class is the zone repository.
        /// </summary>
        public override IProgramRepository ProgramRepository => Repositories.ZoneRepository;

        public override AppDataObjectBase AppDataObject { get; set; }

        /// <summary>
        /// Creates the instance on the first call and returns that same object on every later call.
        /// Objects made through the public constructor are separate and are never returned here.
        /// </summary>
        public static Pt41SpecificData GetInstance()
        {
            if (_instance == null)
            {
                _instance = new Pt41SpecificData();
            }

            return _instance;
        }

        public Pt41SpecificData()
        {
        }

        /// <summary>
        /// Returns a new empty list on each call, so no messages are queued to be sent before a
        /// disconnect.
        /// </summary>
        public override List<MessageBase> GetMessagesToBeSendBeforeDisconnect()
        {
            return new List<MessageBase>();
        }
    }
}
