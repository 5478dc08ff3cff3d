/*
 * Top bar grid that shows a title, a back button and a control for sending pending messages, with
 * a sync image that spins while messages are refreshing. XAML binds to its static path strings and
 * converters. All instances share one message manager: the constructor listens for its refresh
 * flag to start the spin, and the button handlers call into it and into the app's navigation
 * manager.
 */
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.DataSenders;
using SharedProjectQuamemex.Pages;
using SharedProjectQuamemex.SharedConstants;
using SharedProjectQuamemex.Views.PartViews;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedProjectQuamemex.Views.PartViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AlternativeTopStack : Grid
    {
        /// <summary>
        /// One shared manager instance. Every header listens to it, the spin loop polls it, and the
        /// send handler calls it.
        /// </summary>
        public static MessagesWaitingToBeSendManager MessageWaitingManager = MessagesWaitingToBeSendManager.GetInstance();
        /// <summary>
        /// nameof keeps these binding paths in step with the manager's property names.
        /// </summary>
        public static string IsSavePendingMessagesVisiblePath = nameof(MessagesWaitingToBeSendManager.MessagesCount);
        public static string IsRefreshingVisiblePath = nameof(MessagesWaitingToBeSendManager.IsRefreshing);

        public AlternativeTopStack()
        {
            InitializeComponent ();
            MessageWaitingManager.PropertyChanged += (sender, args) =>
            {
                // Only a change of IsRefreshing to true starts a spin. Changes to other
                // properties, or to false, are ignored.
                if (args.PropertyName == nameof(MessagesWaitingToBeSendManager.IsRefreshing) && MessageWaitingManager.IsRefreshing)
                {
                    AnimateSynchroImage();
                }
            };
        }

        private async void AnimateSynchroImage()
        {
            // The do-while always gives at least one full turn. Each pass rotates to 360 over 200
            // ms, pauses 200 ms, then resets to 0 instantly so the next RotateTo(360) turns again.
            do
            {
                await synchroImage.RotateTo(360, 200, Easing.Linear);
                await Task.Delay(200);
                await synchroImage.RotateTo(0, 0);
            } while (MessageWaitingManager.IsRefreshing && ComProtocolConfig.Instance.IsAnyDeviceConnected);
        }

        public static string TitlePath
        {
            get
            {
                return "AppWidthDataBaseNotGeneric.Title";
            }
        }

        public static string BackItemsCountPath
        {
            get
            {
                return "NavigationManager.BackNavigationItemsCount";
            }
        }

        public static IValueConverter BackItemsCountToIsBackButtonVisibleConverter
        {
            get
            {
                // A count of 1 hides the back button and 2 shows it.
                return new ValueConverters.FunctionsConverter<int, bool>()
                {
                    ConvertValueFunc = (i) => i > 1
                };
            }
        }

        public static IValueConverter PendingMsgsCountToIsVisibleConverter
        {
            get
            {
                // The send control is shown once at least one message is waiting.
                return new ValueConverters.FunctionsConverter<int, bool>()
                {
                    ConvertValueFunc = (i) => i > 0
                };
            }
        }

        void GoBack(object sender, EventArgs e)
        {
            ((AppBase)Application.Current).NavigationManager.GoBack(true);
        }

        async void SendPendingMessages(object sender, EventArgs e)
        {
            await MessageWaitingManager.SendTheMessages(null);
        }
    }
}
