using System;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.SkiasVisuals.ViewModels;
using Xamarin.Forms;

namespace SharedProjectQuamemex.ViewModels
{
    /// <summary>
    /// Logs in an existing account and pairs it with the connected device: the registration steps
    /// of ServerRegisterViewModel without creating the account.
    /// </summary>
    public class LoginExistingUserToConnectedDeviceViewModel : ViewModelBaseForSharedProject
    {
        Command _loginCommand;

        public Command LoginCommand => _loginCommand ?? (_loginCommand = new Command(async () =>
        {
            try
            {
                await HttpClientMethodsHelper.LoginSelectedUserForEditingAndPairWithDevice();
            }
            catch (Exception ex)
            {
                DialogsManager.MyHideLoading();
                HttpClientManager.ProcessHttpException(ex);
            }
        }, () => true));
    }
}
