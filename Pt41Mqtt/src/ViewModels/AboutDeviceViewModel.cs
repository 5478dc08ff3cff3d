/*
 * Backs the about-device page with a list of device language names and three lazily created
 * commands. Refreshing network data shows a loading overlay and sends one batch of read requests
 * to the connected device. Export writes the app data file out by file or email. Import asks for
 * storage permission where a platform helper exists, loads a file and asks the user to confirm. It
 * then either marks the import done when no device is connected, or sends the queued messages to
 * the device. Every command can always run.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Xamarin.Forms;

using Pt41Shared;

using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages;
using SharedProjectQuamemex.NewComProtocol.CallbacksServices;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.CustomTypes;

namespace Pt41Mqtt.ViewModels
{
    public class AboutDeviceViewModel : ViewModelBase
    {
        /// <summary>
        /// A public field rather than a bindable property; the view reads it when it builds the
        /// language grid, and assigning a new list later raises no change notification.
        /// </summary>
        public List<string> LanguagesPickerItems = new List<string>()
        {
            "English",
            "Česky",
            "Polski",
            "Deutsch"
        };

        Command _ActualiseNetworkDataCommand;
        public Command ActualiseNetworkDataCommand
        {
            get
            {
                // Created on the first read and cached, so every binding that reads the property
                // gets the same Command instance.
                if(this._ActualiseNetworkDataCommand == null)
                {
                    this._ActualiseNetworkDataCommand = new Command(async () =>
                    {
                        // The loading overlay is hidden only by the completion callback of the
                        // send.
                        DialogsManager.MyShowLoading(SharedStrings.Working);

                        // One batch requests SSID, AP SSID, MAC, port, configuration state and
                        // device config; the configuration-state message depends on the module
                        // type.
                        await this.CurrentApp.DataSenderManager.SendMessages(new List<MessageBase> {

                            new GetSsidMessage(),
                            new GetApSSIDMessage(),
                            new GetMacAddressMessage(),
                            new GetPortNumberMessage(),
                            SharedProjectQuamemex.Helpers.ComProtocolHelpers.GetCorrectMesageBasedOnModuleTypeHelper.GetConfigurationStateMessage(),
                            new GetCurrentDeviceConfigMessage(),
                        }, data => DialogsManager.MyHideLoading(), false);
                    },
                    () =>
                    {
                        // Always true, so the button stays enabled while a send is still in
                        // progress.
                        return true;
                    });
                }

                return this._ActualiseNetworkDataCommand;
            }
        }

        Command _exportCommand;
        public Command ExportCommand
        {
            get
            {
                if (this._exportCommand == null)
                {
                    this._exportCommand = new Command(async () =>
                    {
                        try
                        {
                            // The exported file name comes from the app data and the selected
                            // device's name is passed along with it.
                            string fileName = this.CurrentApp.AppSpecificData.AppDataObject.GetFile();
                            // A null SelectedDevice makes this dereference throw, and the catch
                            // below turns that into the error dialog, as it does for any failure
                            // in GetFile or in the export itself.
                            await new ImportExportHelper().ExportToFileOrEmail(fileName, this.CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice.Name);
                            // Reached only when the export call completes without throwing.
                            DialogsManager.ShowSuccess(SharedStrings.Ok);
                        }
                        catch(Exception)
                        {
                            DialogsManager.ShowError(SharedStrings.Error);
                        }
                    },
                    () =>
                    {
                        return true;
                    });
                }

                return this._exportCommand;
            }
        }

        Command _importFileCommand;

        public Command ImportFileCommand
        {
            get
            {
                if (this._importFileCommand == null)
                {
                    this._importFileCommand = new Command(async () =>
                    {
                        try
                        {
                            // asi to bylo nutne na android 6.0
                            IAndroidPermissionGetter getter = DependencyService.Get<IAndroidPermissionGetter>();
                            // DependencyService.Get returns null when the platform registers no
                            // getter, and then the permission step is skipped entirely.
                            if(getter != null)
                            {
                                 // When a permission getter is registered, the file is loaded below
                                 // only after the permission callback reports no error.
                                 var permissionResult = new TaskCompletionSource<bool>();
                                 // The callback hands wasError to the completion source, which
                                 // turns the callback into an awaitable result; TrySetResult
                                 // ignores any later call instead of throwing.
                                 getter.GetExternalStoragePermission((bool wasError) =>
                                 {
                                    permissionResult.TrySetResult(wasError);
                                 });
                                 // True means the permission request reported an error, so the
                                 // import stops here without any message.
                                 if (await permissionResult.Task)
                                 {
                                    return;
                                 }
                            }


                            bool loaded = await this.CurrentApp.AppSpecificData.AppDataObject.LoadDataFromFileContent();

                            // A false result from loading ends the import with no message shown.
                            if (!loaded)
                            {  
                                return;
                            }

                            // Asked only after the file has loaded; cancelling ends the import
                            // without sending or flagging anything.
                            bool confirmed = await DialogsManager.ShowOkCancelMeesage(SharedStrings.Confirm, SharedStrings.ImportConfirmMessage);
                            if (!confirmed)
                            {
                                return;
                            }

                            // With no device connected the import is only flagged as done and
                            // nothing is sent.
                            if (!ComProtocolConfig.Instance.IsAnyDeviceConnected)
                            {
                                this.CurrentApp.AppSpecificData.AppWidthDataNotGen.WasFileImported = true;
                                DialogsManager.ShowSuccess(SharedStrings.Ok);
                                return;
                            }

                            DialogsManager.MyShowLoading(SharedStrings.SendingDataToDeviceLoading);


                            // Sends the whole list held in MessagesContainer in one call, and the
                            // callback's IsError decides whether the success dialog appears.
                            await this.CurrentApp.DataSenderManager.SendMessages(this.CurrentApp.AppSpecificData.MessagesContainer.MessagesToBeSendFromPcToDevice, (data) =>
                            {
                                DialogsManager.MyHideLoading();
                                // Success is shown only when the send reports no error; the
                                // loading overlay is hidden either way.
                                if (!data.IsError)
                                {
                                    DialogsManager.ShowSuccess(SharedStrings.Ok);
                                }
                            }, false);
                        }
                        catch
                        {
                            // Any exception thrown inside the try ends here as a generic error
                            // dialog, whether it comes from the permission step, loading, the
                            // dialog or the send call.
                            DialogsManager.ShowError(SharedStrings.Error);
                        }
                    },
                    () =>
                    {
                        return true;
                    });
                }

                return this._importFileCommand;
            }
        }
    }
}
