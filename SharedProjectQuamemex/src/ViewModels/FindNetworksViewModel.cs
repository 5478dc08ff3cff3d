using System.Collections.Generic;
using System.Linq;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.Helpers.ComProtocolHelpers;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.SharedConstants;
using SharedProjectQuamemex.SkiasVisuals.ViewModels;
using SharedProjectQuamemex.Views;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;
using SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages;
using SharedProjectQuamemex.WifiEtherNewProtocolStd.Models;
using SharedProjectQuamemex.WifiEtherNewProtocolStd.Responses;
using Xamarin.Forms;

namespace SharedProjectQuamemex.ViewModels
{
    /// <summary>
    /// Lets the user pick the network the device's Wi-Fi module should join, from the module's
    /// scan or by typing its SSID, and sends the choice to the module.
    /// </summary>
    public class FindNetworksViewModel : ViewModelBaseForSharedProject
    {
        List<WifiEtherModel> _foundNetworks;
        WifiEtherModel _selectedNetwork;
        bool _wasSsidSelected;

        /// <summary>
        /// Replaced as a whole on every scan, so the view rebuilds its list on each change.
        /// </summary>
        public List<WifiEtherModel> FoundNetworks
        {
            get { return _foundNetworks; }
            set { Set(ref _foundNetworks, value); }
        }

        /// <summary>
        /// Null when the SSID was typed by hand.
        /// </summary>
        public WifiEtherModel SelectedNetwork
        {
            get { return _selectedNetwork; }
            set { Set(ref _selectedNetwork, value); }
        }

        /// <summary>
        /// Next is enabled only once an SSID was chosen or typed.
        /// </summary>
        public bool WasSsidSelected
        {
            get { return _wasSsidSelected; }
            set { Set(ref _wasSsidSelected, value); }
        }

        Command _actualiseNetworkListCommand;
        public Command ActualiseNetworkListCommand => _actualiseNetworkListCommand ?? (_actualiseNetworkListCommand = new Command(async () =>
        {
            DialogsManager.MyShowLoading(SharedStrings.SearchingForNetworksWifiEtherLoading);
            await CurrentApp.DataSenderManager.SendMessage(new FindNetworksMessage(), data =>
            {
                DialogsManager.MyHideLoading();
                // Both module types answer with the same type bytes, so either response may hold
                // the list.
                var response = data.MsgRspDataItems.FirstOrDefault()?.Response;
                var networks = (response as FindNetWorksSamsungRespone)?.FoundNetworks ?? (response as FindNetworksResponse)?.FoundNetworks;
                if (data.IsError || networks == null)
                {
                    DialogsManager.ShowError(SharedStrings.FailedToLoadNetworkData);
                    return;
                }
                FoundNetworks = networks;
            });
        }, () => true));

        Command<WifiEtherModel> _networkSelectedCommand;
        public Command<WifiEtherModel> NetworkSelectedCommand => _networkSelectedCommand ?? (_networkSelectedCommand = new Command<WifiEtherModel>(network =>
        {
            SelectedNetwork = network;
            WifiEtherConfig.Instance.Ssid = network.SSID;
            WasSsidSelected = true;
        }, network => true));

        Command _setSsidManuallyCommand;
        public Command SetSsidManuallyCommand => _setSsidManuallyCommand ?? (_setSsidManuallyCommand = new Command(async () =>
        {
            var ssid = await DialogsManager.PromptAsync(SharedStrings.SetSSIDOfNetwork, WifiEtherConfig.Instance.Ssid, SharedStrings.SSID, DialogsManager.DialogType.Info, SharedDataConstants.MaxSSIDLength);
            // A cancelled or empty prompt keeps the previous choice.
            if (string.IsNullOrEmpty(ssid))
            {
                return;
            }
            SelectedNetwork = null;
            WifiEtherConfig.Instance.Ssid = ssid;
            WasSsidSelected = true;
        }, () => true));

        Command _nextPressedCommand;
        /// <summary>
        /// Sends the SSID and the network's security coding; a typed SSID keeps the coding already
        /// set. The password screen follows only when the module accepted both.
        /// </summary>
        public Command NextPressedCommand => _nextPressedCommand ?? (_nextPressedCommand = new Command(async () =>
        {
            if (SelectedNetwork != null)
            {
                CodingHelper.SaveCoding(SelectedNetwork.SelectedCoding);
            }
            DialogsManager.MyShowLoading(SharedStrings.Saving);
            await CurrentApp.DataSenderManager.SendMessages(
                new List<MessageBase> { new SendSssidMessage(), new SendWifiCoddingTypeMessage() },
                data =>
                {
                    DialogsManager.MyHideLoading();
                    if (!data.IsError)
                    {
                        CurrentApp.NavigationManager.NavigateToView(typeof(WifiEtherPasswordView), false);
                    }
                    else
                    {
                        DialogsManager.ShowError(SharedStrings.Error);
                    }
                },
                false);
        }, () => true));
    }
}
