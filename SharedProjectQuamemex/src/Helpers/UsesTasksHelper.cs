/*
 * Asks the selected user to choose one of their devices, and skips the dialog when there is only
 * one device.
 */
using System.Linq;
using System.Threading.Tasks;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.Pages;
using Xamarin.Forms;
using SharedProjectQuamemex.Models;
using SharedProjectQuamemex.QuamemexModels;

namespace SharedProjectQuamemex.Helpers
{
    public static class UsesTasksHelper
    {
        static AppBase CurrentApp { get => (AppBase)Application.Current; }

        public static async Task<DialogsManager.ActionSheetResult<DeviceModelBase>> LetSelectedUserSelectDevice()
        {
            var currentUser = CurrentApp.AppWidthDataBaseNotGeneric.SelectedUser;

            // Null is returned when the user has no devices or none of them has a non-empty name.
            if (currentUser.UsersDevices is null || currentUser.UsersDevices.Count == 0 || !currentUser.UsersDevices.Any(x => !string.IsNullOrEmpty(x.Name)))
            {
                return null;
            }

            // With a single device, the check above ensures that it has a name, so it is returned
            // without showing a dialog.
            if (currentUser.UsersDevices.Count == 1)
            {
                return new DialogsManager.ActionSheetResult<DeviceModelBase>(currentUser.UsersDevices.First(), "");
            }

            // The action sheet lists the devices by name and adds an extra All choice only when
            // the app supports the Pump1SpeedsGarage device type.
            return await DialogsManager.DisplayActionSheet(SharedStrings.PickDevice, currentUser.UsersDevices, device => device.Name, null, null, CurrentApp.AppSpecificData.DeviceTypesInTheApp.Contains(WebModels.Enums.DeviceType.Pump1SpeedsGarage) ? SharedStrings.All : null);
        }
    }
}
