using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.SkiasVisuals.ViewModels;
using Xamarin.Forms;

namespace SharedProjectQuamemex.ViewModels
{
    /// <summary>
    /// Login form shown inside the app while no user is logged in. With keep-logged-in on, the
    /// login name and password are kept in SharedConfig, from which the next start fills the form.
    /// </summary>
    public class LoginInitialUserViewModel : ViewModelBaseForSharedProject
    {
        Command _loginCommand;
        Command _keepUserLoggedChangedCommand;

        /// <summary>
        /// The same login as on the start screen: the device is chosen and connected only when the
        /// login succeeded.
        /// </summary>
        public Command LoginCommand => _loginCommand ?? (_loginCommand = new Command(() =>
        {
            new ServerInitialViewModel().LoginCommand.Execute(null);
        }, () => true));

        /// <summary>
        /// Keeps the credentials of the logged-in user while keep-logged-in is on and forgets them
        /// otherwise.
        /// </summary>
        public Command KeepUserLoggedChangedCommand => _keepUserLoggedChangedCommand ?? (_keepUserLoggedChangedCommand = new Command(() =>
        {
            var user = CurrentApp.AppWidthDataBaseNotGeneric.SelectedUser;
            if (!ComProtocolConfig.Instance.KeepUserLoggedIn)
            {
                SharedConfig.Instance.LastLoggedUserName = null;
                SharedConfig.Instance.LastLoggedUserPassword = null;
            }
            else if (user.IsLoggedIn)
            {
                SharedConfig.Instance.LastLoggedUserName = user.Login;
                SharedConfig.Instance.LastLoggedUserPassword = user.Password;
            }
        }, () => true));
    }
}
