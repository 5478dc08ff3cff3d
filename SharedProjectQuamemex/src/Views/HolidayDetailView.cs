/*
 * Builds the holiday screen inside a scroll view and wires each control to a static handler that
 * works on the shared ComProtocolConfig instance. Time changes first go through a dialog and are
 * written to the config before anything is sent. Switching holiday mode, and the other two
 * commands of the holiday stack, go directly to SendHolidayChange.
 */
using System.Threading.Tasks;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.DataSenders;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.Pages;
using SharedProjectQuamemex.SharedConstants;
using SharedProjectQuamemex.VisualElementsNoSkiaEfModels.ViewGenerators;
using Xamarin.Forms;

namespace SharedProjectQuamemex.Views
{
    /// <summary>
    /// Holiday screen: holiday mode on/off, then the holiday temperature, start and end
    /// (SettingsPageViewsGenerator.GetHolidayStack). Every change is sent to the device with the
    /// app's MessageToBeSendAfterHolidayChanged.
    /// </summary>
    public class HolidayDetailView : ContentView
    {
        /// <summary>
        /// Casts the running application, so this view works only inside an AppBase application;
        /// any other application type throws on first use.
        /// </summary>
        static AppBase CurrentApp => (AppBase)Application.Current;

        public HolidayDetailView()
        {
            var stack = new StackLayout { Padding = SharedVisualConstants.PaddingInScroll };

            ViewHelper.AddLableAndRadialSelector(stack, SharedStrings.PlaneHoliday, SharedStrings.SwitchedOnHoliday, SharedStrings.SwitchedOffHoliday,
                ViewHelper.GetBinding(ComProtocolConfig.Instance, nameof(ComProtocolConfig.IsHolidayPlaned)), new Command(SendHolidayChange), false);

            stack.Children.Add(SettingsPageViewsGenerator.GetHolidayStack(
                new Command(async () => await PickTime(true)),
                new Command(async () => await PickTime(false)),
                new Command(SendHolidayChange),
                new Command(SendHolidayChange)));

            Content = new ScrollView { Content = stack };
        }

        /// <summary>
        /// Lets the user pick the time of the start or of the end; a cancelled dialog changes nothing.
        /// </summary>
        static async Task PickTime(bool isStart)
        {
            var config = ComProtocolConfig.Instance;
            // The dialog opens at the time currently stored for the chosen end of the holiday.
            var result = await DialogsManager.ShowTimeDialog(isStart ? config.HolidayStartTimeSpan : config.HolidayUnitilTimeSpan);
            if (result == null)
            {
                return;
            }

            if (isStart)
            {
                config.HolidayStartTimeSpan = result.Time;
            }
            else
            {
                config.HolidayUnitilTimeSpan = result.Time;
            }

            // Runs only after the config holds the newly picked time.
            SendHolidayChange();
        }

        static void SendHolidayChange()
        {
            // Apps that set no message send no update at all. Otherwise the same message object is
            // added to the waiting messages on every change.
            var message = CurrentApp.AppSpecificData.MessageToBeSendAfterHolidayChanged;
            if (message != null)
            {
                MessagesWaitingToBeSendManager.GetInstance().AddMessage(message);
            }
        }
    }
}
