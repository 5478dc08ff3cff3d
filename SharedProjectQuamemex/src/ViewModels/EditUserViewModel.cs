using System;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.SkiasVisuals.ViewModels;
using WebModels.Models;
using Xamarin.Forms;

namespace SharedProjectQuamemex.ViewModels
{
    /// <summary>
    /// Edits the profile of the selected user. The form edits SelectedUserForEditing, which
    /// UserDetailViewModel fills from SelectedUser before opening it.
    /// </summary>
    public class EditUserViewModel : ViewModelBaseForSharedProject
    {
        Command _updateUserCommand;

        /// <summary>
        /// Sends the edited data to the server and, once the server accepts them, takes them over
        /// into SelectedUser. The password is changed by its own command and is not touched here.
        /// </summary>
        public Command UpdateUserCommand => _updateUserCommand ?? (_updateUserCommand = new Command(async () =>
        {
            var editedUser = CurrentApp.AppWidthDataBaseNotGeneric.SelectedUserForEditing;
            var selectedUser = CurrentApp.AppWidthDataBaseNotGeneric.SelectedUser;
            try
            {
                DialogsManager.MyShowLoading(SharedStrings.Saving);
                var resp = await HttpClientManager.GetInstance().UpdateUser(new UserData
                {
                    Id = selectedUser.Id,
                    Login = editedUser.Login,
                    Country = editedUser.Country,
                    PhoneNumber = editedUser.PhoneNumber
                });
                if (resp.IsError)
                {
                    DialogsManager.ShowError(resp.ErrorMessage);
                    return;
                }
                selectedUser.Login = editedUser.Login;
                selectedUser.Country = editedUser.Country;
                selectedUser.PhoneNumber = editedUser.PhoneNumber;
                DialogsManager.ShowSuccess(SharedStrings.Ok);
                CurrentApp.NavigationManager.GoBack(false);
            }
            catch (Exception e)
            {
                HttpClientManager.ProcessHttpException(e);
            }
            finally
            {
                DialogsManager.MyHideLoading();
            }
        }, () => true));
    }
}
