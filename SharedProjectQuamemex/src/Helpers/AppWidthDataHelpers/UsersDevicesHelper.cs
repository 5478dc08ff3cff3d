/*
 * Copies the app's selected device into the matching entry of the selected user's UsersDevices,
 * found by DeviceId; if the user has no entry with that id, nothing changes. The app instance is
 * captured once, when the static field is initialized.
 */
using SharedProjectQuamemex.Models;
using System.Collections.Generic;
using WebModels.Models;
using Xamarin.Forms;
using SharedProjectQuamemex.Pages;
using System.Linq;

namespace SharedProjectQuamemex.Helpers.AppWidthDataHelpers
{
    public static class UsersDevicesHelper
    {
        static AppBase currentApp = (AppBase)Application.Current;
        public static void UpdateUsersDevicesFromSelectedDevice()
        {
            var linkedDevice = currentApp.AppWidthDataBaseNotGeneric.SelectedUser.UsersDevices.FirstOrDefault(x => x.DeviceId == currentApp.AppWidthDataBaseNotGeneric.SelectedDevice.DeviceId);
            if (linkedDevice == null)
            {
                return;
            }
            ((DeviceModelBase)currentApp.AppWidthDataBaseNotGeneric.SelectedDevice).CopyTo(linkedDevice, true);
        }

    }
}
