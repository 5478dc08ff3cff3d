using SharedProjectQuamemex.SkiasVisuals.ViewModels;
using Xamarin.Forms;

namespace SharedProjectQuamemex.ViewModels
{
    /// <summary>
    /// AP mode of the Wi-Fi module; the SSID and password are edited straight on WifiEtherConfig.
    /// </summary>
    public class ApSettingsViewModel : ViewModelBaseForSharedProject
    {
        Command _activateApModeCommand;
        public Command ActivateApModeCommand => _activateApModeCommand ?? (_activateApModeCommand = new Command(() =>
        {
            CurrentApp.AppSpecificData.ActivateApMode();
        }, () => true));
    }
}
