/*
 * Exposes Xamarin.Forms commands for the top bar: renaming the selected device, toggling the
 * connection, and choosing the app language. Each command is created on first read and cached. All
 * of them act on app-wide state reached through the current Application, cast to AppBase. A rename
 * runs in order: server update (when logged in), removal of the stored entry, the name change
 * itself, a refresh of the users' device list, and a save under the new name.
 */
using System;
using System.Collections.Generic;
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.Pages;
using WebModels;
using WebModels.Dtos.Requests;

namespace SharedProjectQuamemex.Data
{
    public class TopStackCommandsBase
    {
        /// <summary>
        /// The position in this list is what LanguageIndex stores, so reordering it changes which
        /// language a saved index means.
        /// </summary>
        private List<string> languagesList = new List<string>()
        {
            "English",
            "Česky",
            "Polski",
            "Deutsch"
        };
        /// <summary>
        /// Read once when the object is built. The cast throws if the current Application is not an
        /// AppBase.
        /// </summary>
        protected readonly AppBase _currentApp = (AppBase) Xamarin.Forms.Application.Current;
        private Xamarin.Forms.Command _renameDeviceCommand;

        public Xamarin.Forms.Command RenameDeviceCommand
        {
            get
            {
                return _renameDeviceCommand ?? (_renameDeviceCommand = new Xamarin.Forms.Command(async () =>
                           {
                               try
                               {
                                   string name = await DialogsManager.PromptAsync(SharedStrings.Rename, _currentApp.AppWidthDataBaseNotGeneric.SelectedDevice.Name,
                                       SharedStrings.SetNameToDevice, DialogsManager.DialogType.Info);
                                   // A null or empty reply, as from a cancelled prompt, skips the
                                   // whole rename.
                                   if (!string.IsNullOrEmpty(name))
                                   {
                                       // The server is only told when logged in, but the local
                                       // rename goes ahead either way.
                                       if (_currentApp.AppWidthDataBaseNotGeneric.SelectedUser.IsLoggedIn)
                                       {
                                           await HttpClientManager.GetInstance()
                                               .RenameDevice(new RenameDeviceRequest(name,
                                                   _currentApp.AppWidthDataBaseNotGeneric.SelectedDevice.DeviceId));
                                       }

                                       // Runs while SelectedDevice still has the old name, so the
                                       // stored entry removed is the old one. The save below then
                                       // stores it under the new name.
                                       await _currentApp.AppSpecificData.UsedDevicesRepositoryBase
                                       .DeleteBasedOnName(_currentApp.AppWidthDataBaseNotGeneric
                                           .SelectedDevice);

                                       _currentApp.AppWidthDataBaseNotGeneric
                                   .SelectedDevice.Name = name;

                                       // Copies the renamed selected device into the users' device
                                       // data before the save.
                                       Helpers.AppWidthDataHelpers.UsersDevicesHelper.UpdateUsersDevicesFromSelectedDevice();

                                       await _currentApp.AppSpecificData.UsedDevicesRepositoryBase
                                       .SaveItemBasedOnName(_currentApp.AppWidthDataBaseNotGeneric
                                           .SelectedDevice);

                                       DialogsManager.ShowSuccess(SharedStrings.Ok);
                                   }
                               }
                               catch (Exception e)
                               {
                                   // Any failure ends up here. Steps already done stay done, for
                                   // example a server rename with no local save.
                                   DialogsManager.ShowError(e.Message);
                               }
                           },()=> true));
            }
        }

        private Xamarin.Forms.Command _connectCommand;

        /// <summary>
        /// The command can always execute, as the second delegate returns true.
        /// </summary>
        public Xamarin.Forms.Command ConnectCommand => _connectCommand ?? (_connectCommand = new Xamarin.Forms.Command(Connect,()=>true));

        private Xamarin.Forms.Command _changeLanguageCommand;

        public Xamarin.Forms.Command ChangeLanguageCommand => _changeLanguageCommand ?? (_changeLanguageCommand = new Xamarin.Forms.Command(ChangeLanguage,()=>true));

        private async void ChangeLanguage()
        {
            var selectedLanguage = await DialogsManager.DisplayActionSheet(SharedStrings.LanguageOfApp, languagesList, (arg)=>arg);

            // A dismissed sheet gives a null result or null Data, and the language stays
            // unchanged.
            if (selectedLanguage != null && selectedLanguage.Data!=null)
            {
                // Example: picking "Polski" stores 2.
                SharedConfig.Instance.LanguageIndex = languagesList.IndexOf(selectedLanguage.Data);
            }
        }

        private async void Connect()
        {
            // Works as a toggle: it disconnects if any device is connected, otherwise it connects.
            if (ComProtocolConfig.Instance.IsAnyDeviceConnected)
            {
                await _currentApp.DataSenderManager.Disconnect(true);
            }
            else
            {
                await _currentApp.DataSenderManager.Connect(true,false);
            }
        }
    }
}
