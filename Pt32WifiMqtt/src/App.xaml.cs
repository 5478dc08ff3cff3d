/*
 * Wires up the application and runs its startup sequence. The constructor stores the injected USB
 * sender, registers the step rules for the int and double sliders, creates the shared width data
 * and then the main page. OnStart asks for Android permissions and builds navigation. It awaits
 * the app-specific data init, then creates the top grid and picks the first view. Last it creates
 * the data sender manager and hooks a success callback that saves counters and remembers the
 * device. ActualiseScreen refreshes the top stacks once OnStart has filled them, and sleep and
 * resume go to the base class.
 */
using SharedProjectQuamemex.CustomTypes;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Xml.Serialization;
using SharedProjectQuamemex.EventDrivenDataSenders;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.DataSenders;
using SharedProjectQuamemex.QuamemexModels;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.Helpers.FileHelpers;
using SharedProjectQuamemex.Helpers.NavigationHelpers;
using SharedProjectQuamemex.Models;
using SharedProjectQuamemex.Pages;
using SharedProjectQuamemex.RepositoriesAsync;
using SharedProjectQuamemex.SharedConstants;
using SharedProjectQuamemex.SkiasVisuals.SharedProjectQuamemex.SkiasVisuals;
using SharedProjectQuamemex.Views;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json.Bson;
using Pt32WifiMqtt.Data;
using Pt32WifiMqtt.Helpers;
using Pt32WifiMqtt.Pages;
using Pt32WifiMqtt.Views;
using Device = Xamarin.Forms.Device;
using TimeTemperatureEntryModel = SharedProjectQuamemex.QuamemexModels.TimeTemperatureEntryModel;
using Pt32WifiMqtt.Data;
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.DataSenders;
using SharedProjectQuamemex.QuamemexModels;
using SharedProjectQuamemex.EventDrivenDataSenders;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.Helpers.FileHelpers;
using SharedProjectQuamemex.Models;
using SharedProjectQuamemex.Pages;
using SharedProjectQuamemex.RepositoriesAsync;
using SharedProjectQuamemex.SharedConstants;
using SharedProjectQuamemex.SkiasVisuals.SharedProjectQuamemex.SkiasVisuals;
using SharedProjectQuamemex.Views;
using SharedProjectQuamemex.VisualElementsNoSkiaEfModels;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json;
using Pt32WifiMqtt.AppSpecificConstants;
using Pt32WifiMqtt.Data;
using Pt32WifiMqtt.Helpers;
using Pt32WifiMqtt.Pages;
using Pt32WifiMqtt.Views;
using SharedHelpers.ExtensionMethods;
using Xamarin.Forms.Shapes;
using Ellipse = SharedProjectQuamemex.SkiasVisuals.SharedProjectQuamemex.SkiasVisuals.Ellipse;
using Path = Xamarin.Forms.Shapes.Path;

namespace Pt32WifiMqtt
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : AppBase
    {
        /// <summary>
        /// Set only in the constructor from the platform-supplied instance, and later handed to the
        /// DataSenderManager built in OnStart.
        /// </summary>
        public sealed override IUsbDataSender UsbDataSender { get; }
        public override MainPageBase MainPageBase => MainPageInstance;
        public override WifiEtherConfig WifiEtherConfig => WifiEtherConfig.Instance;
        public override ComProtocolConfig ComProtocolConfig => ComProtocolConfig.Instance;
        public override SharedConfig SharedConfig => SharedConfig.Instance;
        /// <summary>
        /// Reads the singleton's field, which the constructor assigns before building the main
        /// page.
        /// </summary>
        public sealed override AppWidthDataBaseNotGeneric AppWidthDataBaseNotGeneric => Pt32SpecificData.GetInstance().Pt32AppWidthDataNotGen;
        public override string AppName => "EOB PT-WIFI";
        public override ViewListGetterBase ViesGetter { get; set; }
        public override AppSpecificDataBase AppSpecificData => Pt32SpecificData.GetInstance();
        public override NavigationManager NavigationManager { get; set; }
        public List<TopStackNavigationView> TopStackImages;
        public TopGridManager TopGridManager { get; set; }
        public MainPage MainPageInstance { get; set; }
        
        public App (IUsbDataSender usbDataSender)
        {
            InitializeComponent();
            UsbDataSender = usbDataSender;
            Logger.GetInstance().LogToFile(LogType.Event, "app ctor");
            SharedVisualConstants.AppIconImageSource = SharedVisualConstants.GetImageSource("pt32Logo", "png");
            // The sliders only accept a positive step and add it with plain addition, e.g. a value
            // of 20.5 with step 0.5 gives 21.0; int and double each get their own pair because the
            // funcs are per generic type.
            StepSlider<double>.IsStepValidFunc = d => d > 0;
            StepSlider<double>.AddStepFunc = (d, d1) => d + d1;
            StepSlider<int>.IsStepValidFunc = d => d > 0;
            StepSlider<int>.AddStepFunc = (d, d1) => d + d1;        
            // Must run before MainPage is created so the width data exists by the time the page
            // and later the top grid read it.
            Pt32SpecificData.GetInstance().Pt32AppWidthDataNotGen = new Pt32AppWidthDataNoGeneric(DataConstants.GetTitleDict);
            MainPageInstance = new MainPage();

            MainPage = MainPageInstance;
        }

        /// <summary>
        /// Declared async void as a lifecycle override, so callers do not wait for it; members it
        /// sets, such as TopStackImages and NavigationManager, stay null until the relevant step
        /// has run.
        /// </summary>
        protected override async void OnStart ()
        {
            Logger.GetInstance().LogToFile(LogType.Event, "app starting");
            if (Device.RuntimePlatform == "Android")
            {
                var permissionGetter = DependencyService.Get<IAndroidPermissionGetter>();
                if (permissionGetter != null)
                {
                    // The permission result is ignored by the empty callback; startup continues
                    // whether or not it is granted.
                    permissionGetter.GetGooglePlayPermision(b => { });
                }
            }
            ViesGetter = new ViewsListGetter();

            // A fresh navigation manager is created on every start, with FirstPageGrid and
            // ProgramDetailView as its root item.
            NavigationManager = NavigationManager.GetFreshInstance(new NavigationItem(typeof(FirstPageGrid), typeof(ProgramDetailView), true));
            // Awaited before the top grid is built, since TopGridManager takes the width data from
            // this instance.
            await Pt32SpecificData.GetInstance().Init();
            AppCenter.Start("ios=<ios-app-secret>;" +
                            "android=<android-app-secret>;" +
                            "uwp=<uwp-app-secret>;",
                typeof(Analytics), typeof(Crashes));    
            
            TopGridManager = new TopGridManager(Pt32SpecificData.GetInstance().AppWidthDataNotGen, MainPageInstance.BackClickedCommand, NavigationManager);
            TopStackImages = TopStackItems.GetTopStackImages();
            // The flag is read here and cleared a few steps later, so only the very first launch
            // routes to the first-time view; every later start goes to the server view.
            if (SharedConfig.IsStartedForTheFirstTime)
            {
                NavigationManager.NavigateToView(new NavigationItem(typeof(AppStartedForFirstTimeView)), false);
            }
            else
            {
                NavigationManager.NavigateToView(new NavigationItem(typeof(ServerInitialView)), false);
            }      
            
            // Adds the top stack to the page after the initial navigation has been requested.
            MainPageInstance.AddTopGrid(TopGridManager.GetTopStack());
        
            DataSenderManager = new DataSenderManager(UsbDataSender);
            SharedConfig.IsStartedForTheFirstTime = false;

   
            // Runs after each successful transfer; it saves counters and stores the selected
            // device's name so that device can be found again next time.
            DataSenderManager.DataTransferEndSucesfullyCallback += (sender, args) =>
            {
                AppWidthDataBaseNotGeneric.SaveCounters();
                SharedConfig.Instance.LastSuccessfullyLoadedDeviceName = AppWidthDataBaseNotGeneric.SelectedDevice.Name;
            };
           GeofenceHelper.InitializeMqttManager();
        }
        protected override async void OnSleep ()
        {
            await OnSleepBase();
        }
        protected override async void OnResume ()
        {
            await OnResumeBase();
        }
        public override void NewDeviceCreated()
        {
            
        }

        public override void ActualiseScreen()
        {
            // TopStackImages is only filled in OnStart, so a refresh requested before that point
            // is skipped.
            if (TopStackImages != null)
            {
                // The bool tells the top grid whether the main page currently uses a two-column
                // layout.
                TopGridManager.ActualiseTopStacks(TopStackImages, MainPageBase.MainPageManager.ColumnCount == 2);
            }
        }
    }
}
