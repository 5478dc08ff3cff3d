using SharedProjectQuamemex.SkiasVisuals.ViewModels;
using SharedProjectQuamemex.Views;
using Xamarin.Forms;

namespace SharedProjectQuamemex.ViewModels
{
    /// <summary>
    /// Asks whether the user to pair with the connected device already has an account: Yes logs
    /// the existing account in, No registers a new one.
    /// </summary>
    public class HaveAcountViewModel : ViewModelBaseForSharedProject
    {
        Command _yesPressedCommand;
        Command _noPressedCommand;

        public Command YesPressedCommand => _yesPressedCommand ?? (_yesPressedCommand = new Command(() =>
        {
            CurrentApp.NavigationManager.NavigateToView(typeof(LoginExistingUserToConnectedDeviceView), false);
        }, () => true));

        public Command NoPressedCommand => _noPressedCommand ?? (_noPressedCommand = new Command(() =>
        {
            CurrentApp.NavigationManager.NavigateToView(typeof(ServerRegisterView), false);
        }, () => true));
    }
}
