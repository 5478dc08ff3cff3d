/*
 * Exports a file by email or, on UWP, optionally through a platform file picker; every other
 * platform always goes to email. Any exception is caught: the loading dialog is hidden, a generic
 * error is shown and the details are logged.
 */
using SharedProjectQuamemex.Helpers.FileHelpers;
using SharedProjectQuamemex.LocalizationManager;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace SharedProjectQuamemex.Helpers
{
    ///<summary>Helper for import and export.</summary> 
    public class ImportExportHelper
    {
        ///<summary>Exports file to file or email based on users choice.</summary>
        public async Task ExportToFileOrEmail(string filePath, string emailBody)
        {
            try
            {
                var selectedPath = "email";
                // The user is asked only on UWP. A null choice means the sheet was cancelled.
                if (Device.RuntimePlatform == "UWP")
                {
                    var actionResult = await DialogsManager.DisplayActionSheet(SharedStrings.Type, new System.Collections.Generic.List<string> { "email", SharedStrings.File }, s => s);
                    selectedPath = actionResult.Data;
                    if (selectedPath == null)
                    {
                        return;//cancel
                    }

                    if (selectedPath == SharedStrings.File)
                    {
                        // The picker comes from DependencyService. When one is registered, the
                        // export ends after the picker saves the file.
                        var filePickerService = DependencyService.Get<FileHelpers.IFilePicker>();
                        if (filePickerService != null)
                        {
                            await filePickerService.ExportDbFile(filePath);
                            return;
                        }
                    }                
                }
                if (selectedPath == "email")
                {
                    // An empty file is refused with a message. A missing file makes
                    // FileInfo.Length throw, and the catch below handles that.
                    if (new System.IO.FileInfo(filePath).Length == 0)
                    {
                        DialogsManager.ShowError(SharedStrings.FileIsEmpty);
                        return;
                    }
                    new EmailSender().SendEmail(SharedStrings.Export, emailBody, filePath);
                }
            }
            catch (Exception ex)
            {
                DialogsManager.MyHideLoading();
                DialogsManager.ShowError(SharedStrings.Error);
                Logger.GetInstance().LogToFile(LogType.Error, ex.ToString());
            }
        }

    }
}
