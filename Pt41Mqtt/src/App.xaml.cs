/*
 * Sets up the PT41 application and exposes its shared data and config singletons to the shared
 * base. The constructor registers the step slider rules and app-wide data, then builds the main
 * page. OnStart awaits the specific data's Init, then builds navigation, the top grid and the data
 * sender, in that order, because TopGridManager receives the NavigationManager and reads data that
 * Init prepares. Sleep and resume go to the base handlers, and ActualiseScreen does nothing until
 * OnStart has loaded the top stack images.
 */
using System.Collections.Generic;
using Pt41Mqtt.AppSpecificConstants;
using Pt41Mqtt.Data;
using Pt41Mqtt.Helpers;
using Pt41Mqtt.Pages;
using Pt41Mqtt.Views;
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.DataSenders;
using SharedProjectQuamemex.EventDrivenDataSenders;
using SharedProjectQuamemex.Helpers.NavigationHelpers;
using SharedProjectQuamemex.Pages;
using SharedProjectQuamemex.SkiasVisuals.SharedProjectQuamemex.SkiasVisuals;
using SharedProjectQuamemex.Views;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;
using Xamarin.Forms.Xaml;

namespace Pt41Mqtt
{
    /// <summary>
    /// The PT41 app, created by the platform with its USB link; built in the pattern of the PT32
    /// App.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : AppBase
    {
        /// <summary>
        /// Set only in the constructor, so it stays null when the platform head passes null.
        /// </summary>
        public sealed override IUsbDataSender UsbDataSender { get; }
        public override MainPageBase MainPageBase => MainPageInstance;
        public override WifiEtherConfig WifiEtherConfig => WifiEtherConfig.Instance;
        public override ComProtocolConfig ComProtocolConfig => ComProtocolConfig.Instance;
        public override SharedConfig SharedConfig => SharedConfig.Instance;
        public sealed override AppWidthDataBaseNotGeneric AppWidthDataBaseNotGeneric => Pt41SpecificData.GetInstance().Pt41AppWidthDataNotGen;
        public AppWidthData AppData => Pt41SpecificData.GetInstance().AppData;
        public override string AppName => "PT41";
        public override ViewListGetterBase ViesGetter { get; set; }
        public override AppSpecificDataBase AppSpecificData => Pt41SpecificData.GetInstance();
        public override NavigationManager NavigationManager { get; set; }
        public List<TopStackNavigationView> TopStackImages;
        public TopGridManager TopGridManager { get; set; }
        public MainPage MainPageInstance { get; set; }

        /// <summary>
        /// StepSlider delegates and Pt41AppWidthDataNotGen are set before MainPage is built, since
        /// MainPage binds to the latter.
        /// </summary>
        public App(IUsbDataSender usbDataSender)
        {
            InitializeComponent();
            UsbDataSender = usbDataSender;
            // Steps must be positive, and a step is added by plain addition; for example, 20.5
            // plus a step of 0.5 gives 21.0.
            StepSlider<double>.IsStepValidFunc = d => d > 0;
            StepSlider<double>.AddStepFunc = (d, d1) => d + d1;
            StepSlider<int>.IsStepValidFunc = d => d > 0;
            StepSlider<int>.AddStepFunc = (d, d1) => d + d1;
            Pt41SpecificData.GetInstance().Pt41AppWidthDataNotGen = new Pt41AppWidthDataNoGeneric(DataConstants.GetTitleDict);
            MainPageInstance = new MainPage();
            MainPage = MainPageInstance;
        }

        /// <summary>
        /// async void: the caller gets control back at the first await and does not see exceptions
        /// from Init.
        /// </summary>
        protected override async void OnStart()
        {
            ViesGetter = new ViewsListGetter();
            // The default item (zone list with zone detail) is where the shared login goes on.
            NavigationManager = NavigationManager.GetFreshInstance(new NavigationItem(typeof(ZonesMainListScroll), typeof(ZoneDetailView), true));
            await Pt41SpecificData.GetInstance().Init();

            TopGridManager = new TopGridManager(Pt41SpecificData.GetInstance().AppWidthDataNotGen, MainPageInstance.BackClickedCommand, NavigationManager);
            TopStackImages = TopStackItems.GetTopStackImages();
            // The first-start flag is cleared further down, so only the first run opens the
            // first-start view; later runs open the server view.
            if (SharedConfig.IsStartedForTheFirstTime)
            {
                NavigationManager.NavigateToView(new NavigationItem(typeof(AppStartedForFirstTimeView)), false);
            }
            else
            {
                NavigationManager.NavigateToView(new NavigationItem(typeof(ServerInitialView)), false);
            }
            MainPageInstance.AddTopGrid(TopGridManager.GetTopStack());

            // When a data transfer ends successfully, the handler saves the counters and stores
            // the selected device's name as the last one loaded.
            DataSenderManager = new DataSenderManager(UsbDataSender);
            SharedConfig.IsStartedForTheFirstTime = false;
            DataSenderManager.DataTransferEndSucesfullyCallback += (sender, args) =>
            {
                AppWidthDataBaseNotGeneric.SaveCounters();
                SharedConfig.Instance.LastSuccessfullyLoadedDeviceName = AppWidthDataBaseNotGeneric.SelectedDevice.Name;
            };
        }

        protected override async void OnSleep()
        {
            await OnSleepBase();
        }

        protected override async void OnResume()
        {
            await OnResumeBase();
        }

        public override void NewDeviceCreated()
        {
        }

        public override void ActualiseScreen()
        {
            // Null until OnStart loads the images, so earlier calls do nothing; true is passed
            // when the main page shows two columns.
            if (TopStackImages != null)
            {
                TopGridManager.ActualiseTopStacks(TopStackImages, MainPageBase.MainPageManager.ColumnCount == 2);
            }
        }
    }
}
