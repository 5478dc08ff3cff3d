using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.SkiasVisuals.ViewModels;
using SharedProjectQuamemex.WifiWorkers;
using Xamarin.Forms;

namespace SharedProjectQuamemex.ViewModels
{
    /// <summary>
    /// Advanced settings of the Wi-Fi/Ethernet module: DHCP or static addresses, port, security
    /// coding, loaded from and saved to the module as a whole.
    /// </summary>
    public class AdvancedWifiSettingsViewModel : ViewModelBaseForSharedProject
    {
        public AdvancedWifiSettingsViewModel()
        {
            // The picker index is derived from IsDhcpUsed, so it is refreshed whenever the module's
            // answer changes that flag.
            CurrentApp.WifiEtherConfig.AddPropertyChanged("IsDhcpUsed", (sender, args) =>
            {
                RaisePropertyChanged(nameof(SelectedDhcpIndex));
            });
        }

        bool _isEthernet;

        /// <summary>
        /// Set by the screen that opens this one; Ethernet hides the Wi-Fi only settings.
        /// </summary>
        public bool IsEthernet
        {
            get { return _isEthernet; }
            set { Set(ref _isEthernet, value); }
        }

        /// <summary>
        /// Index into SharedDataConstants.UseDhcpList: 0 is DHCP, 1 is set by hand.
        /// </summary>
        public int SelectedDhcpIndex
        {
            get { return CurrentApp.WifiEtherConfig.IsDhcpUsed ? 0 : 1; }
            set { CurrentApp.WifiEtherConfig.IsDhcpUsed = value == 0; }
        }

        Command _loadSettingsCommand;
        public Command LoadSettingsCommand => _loadSettingsCommand ?? (_loadSettingsCommand = new Command(async () =>
        {
            DialogsManager.MyShowLoading(SharedStrings.Loading);
            await WifiMessagesManager.GetConfigFromDevice(data =>
            {
                DialogsManager.MyHideLoading();
                if (data.IsError)
                {
                    DialogsManager.ShowError(SharedStrings.Error);
                }
            });
        }, () => true));

        Command _saveSettingsCommand;
        public Command SaveSettingsCommand => _saveSettingsCommand ?? (_saveSettingsCommand = new Command(async () =>
        {
            DialogsManager.MyShowLoading(SharedStrings.Saving);
            await WifiMessagesManager.SendAllToDevice(data =>
            {
                DialogsManager.MyHideLoading();
                if (!data.IsError)
                {
                    DialogsManager.ShowSuccess(SharedStrings.Ok);
                }
                else
                {
                    DialogsManager.ShowError(SharedStrings.Error);
                }
            });
        }, () => true));

        Command _okPressedCommand;
        /// <summary>
        /// Returns to the screen this one was opened from.
        /// </summary>
        public Command OkPressedCommand => _okPressedCommand ?? (_okPressedCommand = new Command(() =>
        {
            CurrentApp.NavigationManager.GoBack(false);
        }, () => true));
    }
}
