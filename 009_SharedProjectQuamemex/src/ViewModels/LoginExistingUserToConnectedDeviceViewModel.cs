using System;
using System.Collections.Generic;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.LocalizationManager;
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
                DialogsManager.MyShowLoading(SharedStrings.Login);
                await HttpClientMethodsHelper.LoginSelectedUserForEditing(true);
                // As in registration, only the first user's token becomes the app session.
                if (CurrentApp.AppWidthDataBaseNotGeneric.IsRegisteringFirstNotAddingAnotherUser)
                {
                    HttpClientManager.GetInstance().TokenReached(CurrentApp.AppWidthDataBaseNotGeneric.SelectedUserForEditing.AuthToken);
                    CurrentApp.AppWidthDataBaseNotGeneric.SelectedUserForEditing.CopyTo(CurrentApp.AppWidthDataBaseNotGeneric.SelectedUser);
                }
                await HttpClientMethodsHelper.RegisterSelectedDevice();
                await HttpClientMethodsHelper.PairSelectedUserForEditingWithDevice();
                await HttpClientMethodsHelper.LoadAnotherUsersToSelectedUser();
                if (CurrentApp.NavigationManager.IsViewInBackStack(typeof(SharedProjectQuamemex.Views.SettingsViewBase)))
                {
                    CurrentApp.NavigationManager.BackToView(typeof(SharedProjectQuamemex.Views.SettingsViewBase), false);
                }
                else
                {
                    CurrentApp.NavigationManager.SetBackStack(new Stack<Helpers.NavigationHelpers.NavigationItem>());
                    CurrentApp.NavigationManager.NavigateToView(CurrentApp.NavigationManager.DefaultNavItem, false, false);
                }
                DialogsManager.ShowSuccess(SharedStrings.Ok);
                DialogsManager.MyHideLoading();
                if (CurrentApp.AppWidthDataBaseNotGeneric.IsRegisteringFirstNotAddingAnotherUser)
                {
                    DialogsManager.MyShowLoading(SharedStrings.Connecting);
                    await CurrentApp.DataSenderManager.Connect(false, false, EventDrivenDataSenders.MqttDataSender.GetInstance());
                }
            }
            catch (Exception ex)
            {
                DialogsManager.MyHideLoading();
                HttpClientManager.ProcessHttpException(ex);
            }
        }, () => true));
    }
}
