/*
 * Common base for this app's view models: gives access to the running App and routes AppData to
 * the app-specific shared data singleton.
 */
using Pt41Mqtt.AppSpecificProtocol.Messages.GettingsData;
using Pt41Mqtt.Data;
using Pt41Mqtt.Domain;
using SharedProjectQuamemex.Abstraction;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.DataSenders;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.NewComProtocol.Messages.ConstantMessages.SendingData;
using SharedProjectQuamemex.Views;
using Xamarin.Forms;

namespace Pt41Mqtt.ViewModels
{
    public class ViewModelBase : AppViewModelBase<ZoneModel>
    {
        public App CurrentApp
        {
            get
            {
                // Throws if the running application is not an App.
                return (App)Application.Current;
            }
        }

        /// <summary>
        /// Queues the current-temperature and tenths-flags reads, then starts sending the queue
        /// without awaiting it, so callers return before any reply arrives.
        /// </summary>
        public void GetCurrentState()
        {
            MessagesWaitingToBeSendManager.GetInstance().AddMessage(new GetAllZonesCurrentTempMessage());
            MessagesWaitingToBeSendManager.GetInstance().AddMessage(new GetAllZonesTenthsFlagsMessage());
            MessagesWaitingToBeSendManager.GetInstance().SendTheMessagesFireForget();
        }

        public override SharedProjectQuamemex.Data.AppWidthDataBase<ZoneModel> AppData
        {
            get
            {
                return Pt41SpecificData.GetInstance().AppData;
            }
        }
    }
}
