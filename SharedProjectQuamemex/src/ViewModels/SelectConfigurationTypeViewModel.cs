using System.Threading.Tasks;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.EventDrivenDataSenders;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.SkiasVisuals.ViewModels;
using SharedProjectQuamemex.Views;
using SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages;
using SharedProjectQuamemex.WifiWorkers;
using Xamarin.Forms;

namespace SharedProjectQuamemex.ViewModels
{
    /// <summary>
    /// First step of the network set-up: connect to the device's Wi-Fi/Ethernet module over USB or
    /// over the module's own Wi-Fi, then read its configuration.
    /// </summary>
    public class SelectConfigurationTypeViewModel : ViewModelBaseForSharedProject
    {
        Command _establishUsbConnectionCommand;
        public Command EstablishUsbConnectionCommand => _establishUsbConnectionCommand ?? (_establishUsbConnectionCommand = new Command(async () =>
        {
            await CurrentApp.DataSenderManager.Connect(false, true, CurrentApp.DataSenderManager.UsbDataSender);
            await ConnectionEstablished();
        }, () => true));

        /// <summary>
        /// The phone joins the module's network first; the dialog takes the module's address.
        /// </summary>
        Command _establishWifiConnectionCommand;
        public Command EstablishWifiConnectionCommand => _establishWifiConnectionCommand ?? (_establishWifiConnectionCommand = new Command(async () =>
        {
            if (!await DialogsManager.LetUserDoWifiSettings())
            {
                return;
            }
            await CurrentApp.DataSenderManager.Connect(false, true,
                EventDrivenTcpIpDataSender.GetInstance(IpAddressHelper.LoadIpAddressFromString(CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice.IpAddress), (int)CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice.PortNumber));
            await ConnectionEstablished();
        }, () => true));

        /// <summary>
        /// Apps that support Ethernet first let the user choose Wi-Fi or Ethernet, as in
        /// WifiEtherStackGenerator.ConnectToAnotherNetworkCommand.
        /// </summary>
        Command _navigateToFindNetworksCommand;
        public Command NavigateToFindNetworksCommand => _navigateToFindNetworksCommand ?? (_navigateToFindNetworksCommand = new Command(() =>
        {
            if (CurrentApp.AppSpecificData.IsEthernetPossible)
            {
                CurrentApp.NavigationManager.NavigateToView(typeof(WifiOrEthernetView), false);
            }
            else
            {
                CurrentApp.NavigationManager.NavigateToView(typeof(FindNetworksView), false);
            }
        }, () => true));

        async Task ConnectionEstablished()
        {
            if (ComProtocolConfig.Instance.IsAnyDeviceConnected)
            {
                DialogsManager.MyShowLoading(SharedStrings.Working);
                await DoTasksAfterEstablish();
            }
        }

        /// <summary>
        /// Reads the module type, its whole configuration and the identification of the device
        /// behind it. Hides the loading overlay when the answers are in.
        /// </summary>
        public async Task DoTasksAfterEstablish()
        {
            var messages = WifiMessagesManager.GetGetAllFromDeviceMessages();
            messages.Insert(0, new TestMessage());
            messages.Add(new GetIdentificationOfDeviceConnectedToWiFiModuleMessage());
            await CurrentApp.DataSenderManager.SendMessages(messages, data =>
            {
                DialogsManager.MyHideLoading();
            }, false);
        }
    }
}
