/*
 * Supplies the commands behind the top-bar buttons: renaming and copying heating programs, copying
 * a day's schedule to other days, and opening the OpenTherm info and settings views. Each edit
 * command works on the program or day currently selected in Pt32SpecificData. It saves the changed
 * data through the repositories first and then sends the updated program to the device. Each
 * command is built on first access and cached in a backing field, so bindings get the same
 * instance on every read.
 */
using System.Linq;
using Pt32WifiMqtt.AppSpecificProtocol;
using Pt32WifiMqtt.Data;
using Pt32WifiMqtt.Views;
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.DataSenders;
using SharedProjectQuamemex.QuamemexModels;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.Helpers.NavigationHelpers;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Messages;
using SharedProjectQuamemex.Pages;
using SharedProjectQuamemex.SharedConstants;
using SharedProjectQuamemex.ValueConverters;
using SharedProjectQuamemex.Views;
using Xamarin.Forms;

namespace Pt32WifiMqtt.Data
{


    public class TopStackCommands : TopStackCommandsBase
    {
        #region fields for properties

        /// <summary>
        /// Backing fields for the lazily built commands; each stays null until its property is
        /// first read.
        /// </summary>
        private Command _renameProgramCommand;
        private Command _goToOpenthermInfoCommand;
        private Command _goToSeetingsCommand;
        private Command _copyDayCommand;
        private Command _copyProgramCommand;

        #endregion

        #region Properties

        AppBase CurrentApp
        {
            get
            {
                // Read on every access rather than stored, so it follows whatever
                // Application.Current is at the moment a command runs.
                return (AppBase)Application.Current;
            }
        }

        #region commands for command bindings

        // Create the rename program command.
        public Command RenameProgramCommand
        {
            get
            {
                // The ?? assignment builds the command once; its CanExecute always returns true,
                // so this command never disables its button.
                return _renameProgramCommand ?? (_renameProgramCommand =
                           new Command(RenameProgramCommandExecute, RenameProgramCommandCanExecute));
            }
        }

        // Determines whether the command can execute.
        bool RenameProgramCommandCanExecute()
        {
            return true;
        }

        // Executed when the command is invoked.
        async void RenameProgramCommandExecute()
        {
            var selectedProgram = Pt32SpecificData.GetInstance().AppData.SelectedProgramForEditing;
            // Nothing happens when no program is selected for editing.
            if (selectedProgram != null)
            {
                string input =
                    await
                        DialogsManager.PromptAsync(SharedStrings.Rename, selectedProgram.Name, "",
                            DialogsManager.DialogType.FreeText,
                            SharedDataConstants.MaxNameLength);
                // A null result leaves the program untouched: nothing is renamed, saved or sent.
                if (input != null)
                {
                    selectedProgram.Name = input;
                    await
                        Pt32SpecificData.GetInstance()
                            .Repositories.ProgramRepository.SaveItemAsync(selectedProgram);
                    // Raising Title lets bindings to the page title pick up the new name; the
                    // order puts the local save before the device message.
                    CurrentApp.AppWidthDataBaseNotGeneric.RaisePropertyChanged("Title");
                    // Sent directly through DataSenderManager rather than through the
                    // waiting-messages queue the copy commands use.
                    await CurrentApp.DataSenderManager.SendMessage(new SendProgramMessage(selectedProgram));
                }
            }
        }

        /// <summary>
        /// Gets the GoToOpenthermInfoCommand.
        /// </summary>
        public Command GoToOpenthermInfoCommand
        {
            get
            {
                // Both navigation commands pass FirstPageGrid as the first type and false as the
                // last argument, and both can always execute.
                return _goToOpenthermInfoCommand ?? (_goToOpenthermInfoCommand =
                           new Command(() =>
                           {
                               CurrentApp.NavigationManager.NavigateToView(typeof(FirstPageGrid), typeof(Pt32OtInfoView), false);
                           },
                               () =>
                               {
                                   return true;
                               }));
            }
        }

        /// <summary>
        /// Gets the GoToSeetingsCommand.
        /// </summary>
        public Command GoToSeetingsCommand
        {
            get
            {
                return _goToSeetingsCommand ?? (_goToSeetingsCommand =
                           new Command(() =>
                           {
                               CurrentApp.NavigationManager.NavigateToView(typeof(FirstPageGrid), typeof(SettingsView), false);
                           },
                               () =>
                               {
                                   return true;
                               }));
            }
        }

        /// <summary>
        /// Gets the CopyDayCommand.
        /// </summary>
        public Command CopyDayCommand
        {
            get
            {
                return _copyDayCommand ?? (_copyDayCommand =
                           new Command(async () =>
                           {
                               // Targets are every day of the selected program except the selected
                               // day itself, matched by Id; for a program with seven days and
                               // Monday selected, six days are offered.
                               var optionsToDisplay =
                                   Pt32SpecificData.GetInstance()
                                       .AppData.SelectedProgramForEditing.DayDatas.Where(
                                           x => x.Id != Pt32SpecificData.GetInstance().AppData.SelectedDayData.Id)
                                       .ToList();

                               var selectedDays =
                                   await
                                       DialogsManager.DisplayActionSheetMultipleItems(
                                           SharedStrings.CopyDayToTitle, optionsToDisplay,
                                           (model) => model.DayText, null);
                               // A null result ends the command before anything is copied or
                               // saved.
                               if (selectedDays == null)
                               {
                                   return;
                               }
                               // Each chosen day receives the selected day's time and temperature
                               // entries; copying must finish before the save below, which stores
                               // the entries of the chosen days.
                               foreach (var source in selectedDays)
                               {
                                   Pt32SpecificData.GetInstance().AppData.SelectedDayData.CopyTimeTempsTo(source);
                               }
                               // All entries of all chosen days are saved in one batch call.
                               await
                                   Pt32SpecificData.GetInstance()
                                       .Repositories.TimeTempRepository.SaveItemsAsync(
                                           selectedDays.SelectMany(x => x.TimeTemperatureEntries).ToList());
                               // The whole selected program is queued as one message, not one per
                               // day, since the copied days belong to it; SendTheMessages then
                               // flushes the queue.
                               MessagesWaitingToBeSendManager.GetInstance()
                                   .AddMessage(new SendProgramMessage(Pt32SpecificData.GetInstance().AppData.SelectedProgramForEditing));
                               await MessagesWaitingToBeSendManager.GetInstance().SendTheMessages();
                           },
                               () =>
                               {
                                   return true;
                               }));
            }
        }


        /// <summary>
        /// Gets the CopyProgramCommand.
        /// </summary>
        public Command CopyProgramCommand
        {
            get
            {
                return _copyProgramCommand ?? (_copyProgramCommand =
                           new Command(async () =>
                           {
                               // Without a program selected for editing, the command does nothing
                               // and shows no dialog.
                               if (Pt32SpecificData.GetInstance().AppData.SelectedProgramForEditing != null)
                               {
                                   // Offers only other programs with the same IsTuvModeSelected
                                   // and IsTimeMode values as the selected one, excluding the
                                   // selected program both by Id and by reference; a time-mode
                                   // program, for example, is never offered a non-time-mode
                                   // target.
                                   var optionsToDisplay =
                                       Pt32SpecificData.GetInstance().Repositories.ProgramRepository.GetAll().Where(x => x.Id != Pt32SpecificData.GetInstance().AppData.SelectedProgramForEditing.Id && x.IsTuvModeSelected == Pt32SpecificData.GetInstance().AppData.SelectedProgramForEditing.IsTuvModeSelected)
                                           .Where(
                                               x =>
                                                   x.IsTimeMode ==
                                                   Pt32SpecificData.GetInstance().AppData.SelectedProgramForEditing.IsTimeMode &&
                                                   x != Pt32SpecificData.GetInstance().AppData.SelectedProgramForEditing)
                                           .ToList();

                                   var selectedProgram =
                                       await
                                           DialogsManager.DisplayActionSheetMultipleItems(
                                               SharedStrings.CopyProgramTitle, optionsToDisplay,
                                               (program) => program.Name, null);
                                   if (selectedProgram != null)
                                   {
                                       // Shown before the first copy and hidden only in the
                                       // callback of the status request at the end.
                                       DialogsManager.MyShowLoading(SharedStrings.SendingData);
                                       foreach (var copyTo in selectedProgram)
                                       {
                                           // For each target, the selected program's day data is
                                           // copied in, that target's time-temperature entries are
                                           // saved and one SendProgramMessage is queued, so
                                           // choosing two programs queues two messages.
                                           Pt32SpecificData.GetInstance().AppData.SelectedProgramForEditing.CopyDayDataTo(
                                               copyTo);
                                           await
                                               Pt32SpecificData.GetInstance()
                                                   .Repositories.TimeTempRepository.SaveItemsAsync(
                                                       copyTo.DayDatas
                                                           .SelectMany(x => x.TimeTemperatureEntries)
                                                           .ToList());
                                           MessagesWaitingToBeSendManager.GetInstance().AddMessage(new SendProgramMessage(copyTo));
                                       }
                                       // The queued program messages go out together after the
                                       // loop, then a thermostat status request follows, with its
                                       // variant chosen by MessagesHelper.
                                       await MessagesWaitingToBeSendManager.GetInstance().SendTheMessages();
                                       await
                                           CurrentApp.DataSenderManager.SendMessage(MessagesHelper.GetGetThermStatusMessage(),
                                               (callbackData) => DialogsManager.MyHideLoading());
                                   }
                               }
                           },
                               () =>
                               {
                                   return true;
                               }));
            }
        }
        #endregion

        #endregion
    }
}
