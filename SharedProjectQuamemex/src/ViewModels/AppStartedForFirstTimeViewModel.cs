using SharedProjectQuamemex.SkiasVisuals.ViewModels;
using SharedProjectQuamemex.Views;
using Xamarin.Forms;

namespace SharedProjectQuamemex.ViewModels
{
    /// <summary>
    /// First start of the app: configure the network of a new device, or go to the sign-in screen
    /// when the device is already registered.
    /// </summary>
    public class AppStartedForFirstTimeViewModel : ViewModelBaseForSharedProject
    {
        Command _firstRegisterCommand;
        Command _haveRegisteredCommand;

        /// <summary>
        /// Starts the network set-up of the device's Wi-Fi/Ethernet module; the set-up ends with
        /// the choice of using the server.
        /// </summary>
        public Command FirstRegisterCommand => _firstRegisterCommand ?? (_firstRegisterCommand = new Command(() =>
        {
            CurrentApp.NavigationManager.NavigateToView(typeof(SelectConfigurationTypeView), false);
        }, () => true));

        public Command HaveRegisteredCommand => _haveRegisteredCommand ?? (_haveRegisteredCommand = new Command(() =>
        {
            CurrentApp.NavigationManager.NavigateToView(typeof(ServerInitialView), false);
        }, () => true));
    }
}
