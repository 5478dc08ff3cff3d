/*
 * Builds the lazily created Xamarin.Forms commands behind the top-bar icons: copying the selected
 * day's time-temperature entries to other days, copying the edited program's day data to other
 * temperature zones, renaming the edited zone, and opening settings. The commands read their
 * selections from the running App's AppData when they execute, not when they are created. The copy
 * and rename commands follow one order: change the models in memory, save them through the
 * Pt41SpecificData repositories, queue a SendProgramMessage, and then flush the queue with
 * SendTheMessages.
 */
using System.Collections.Generic;
using System.Linq;
using Pt41Mqtt.Domain;
using Pt41Mqtt.Views;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.DataSenders;
using SharedProjectQuamemex.QuamemexModels;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.Helpers.NavigationHelpers;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.NewComProtocol.Messages;
using SharedProjectQuamemex.SharedConstants;
using Xamarin.Forms;

namespace Pt41Mqtt.Data
{
    public class HamburgerCommands : TopStackCommandsBase
    {
        #region Fields

        /// <summary>
        /// Captured once in the constructor. Selections such as SelectedProgramForEditing and
        /// SelectedDayData are read from its AppData each time a command runs, so they reflect the
        /// state at that moment.
        /// </summary>
        private readonly App _currentAppPt41;

        #endregion Fields

        #region Constructors

        public HamburgerCommands()
        {
            // The cast requires Application.Current to be this app's App type, so instances must
            // be created after the app object exists.
            _currentAppPt41 = (App)Application.Current;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Backing field for the lazy property below. The command is created on first access and
        /// the same instance is returned afterwards.
        /// </summary>
        private Command _copyDayCommand;

        public Command CopyDayCommand =>
                _copyDayCommand ?? (_copyDayCommand = new Command(async () =>
                {
                    // Excludes the selected day by Id, so a day is never offered as a copy target
                    // for itself. Unlike the other commands there is no null check here, so a
                    // program and a day must already be selected.
                    var possibleDays =
                        _currentAppPt41.AppData.SelectedProgramForEditing.DayDatas.Where(x => x.Id != _currentAppPt41.AppData.SelectedDayData.Id)
                            .ToList();
                    var selectedDays =
                        await
                            DialogsManager.DisplayActionSheetMultipleItems(SharedStrings.CopyDayToTitle,
                                possibleDays,
                                model => model.DayText);
                    // A null result from the dialog ends the command before anything is copied,
                    // saved or sent.
                    if (selectedDays == null)
                    {
                        return;
                    }

                    foreach (var selectedDay in selectedDays)
                    {
                        // Every chosen day receives the selected day's time-temperature entries.
                        _currentAppPt41.AppData.SelectedDayData.CopyTimeTempsTo(selectedDay);
                    }

                    // The entries of all target days are flattened into one list and saved in a
                    // single call after all copying is done.
                    await Pt41SpecificData.GetInstance().Repositories.TimeTempRepository.SaveItemsAsync(
                        selectedDays.SelectMany(x => x.TimeTemperatureEntries).ToList());
                    // All the target days belong to the edited program, so one message for that
                    // program covers every copy. It is queued before ProgramCouldHaveChanged runs
                    // and is sent only afterwards.
                    MessagesWaitingToBeSendManager.GetInstance()
                        .AddMessage(
                            new SendProgramMessage(
                                _currentAppPt41.AppData.SelectedProgramForEditing));

                    _currentAppPt41.AppData.SelectedProgramForEditing.ProgramCouldHaveChanged();
                    await MessagesWaitingToBeSendManager.GetInstance().SendTheMessages();
                },
                        () => true));

        private Command _copyZoneCommand;

        /// <summary>
        /// Offers only TempZone zones whose Id is at most ConnectedZonesCount, leaving out the zone
        /// whose Id equals SelectedProgramId. With the zones DbInitializer creates, a count of 8
        /// and a selected Id of 3, this gives zones 1, 2, 4, 5 and 6, because Ids 7 and 8 are not
        /// TempZone.
        /// </summary>
        private List<ZoneModel> GetPossibleZonesToBeCopied()
        {
            var allZones = Pt41SpecificData.GetInstance().Repositories.ZoneRepository.GetAll().Where(
                x =>
                        x.ConnectedDevType == Pt41Shared.Domain.ConnectedDeviceType.TempZone && x.Id <= Pt41Shared.Pt41SharedConfig.Instance.ConnectedZonesCount &&
                        x.Id != ComProtocolConfig.Instance.SelectedProgramId).ToList();
            return allZones;
        }

        public Command CopyZoneCommand =>
                _copyZoneCommand ?? (_copyZoneCommand = new Command(async () =>
                {
                    // Nothing happens when no program is open for editing.
                    if (_currentAppPt41.AppData.SelectedProgramForEditing != null)
                    {
                        var possibleZonesToBeCopied = GetPossibleZonesToBeCopied();
                        var selectedZones = await DialogsManager.DisplayActionSheetMultipleItems(SharedStrings.CopyProgramTitle, possibleZonesToBeCopied, zone => zone.Name);
                        if (selectedZones != null)
                        {
                            // Each target zone is copied, saved and marked changed, and its
                            // message is queued. A single SendTheMessages call after the loop then
                            // sends all the queued messages together.
                            foreach (var copyTo in selectedZones)
                            {
                                _currentAppPt41.AppData.SelectedProgramForEditing.CopyDayDataTo(copyTo);
                                await
                                        Pt41SpecificData.GetInstance()
                                            .Repositories.TimeTempRepository.SaveItemsAsync(copyTo.DayDatas.SelectMany(x => x.TimeTemperatureEntries).ToList());
                                copyTo.ProgramCouldHaveChanged();
                                MessagesWaitingToBeSendManager.GetInstance().AddMessage(new SendProgramMessage(copyTo));
                            }
                            await MessagesWaitingToBeSendManager.GetInstance().SendTheMessages();
                        }
                    }
                },
                        () => true));

        private Command _goToSeetingsCommand;

        public Command GoToSeetingsCommand => _goToSeetingsCommand ?? (_goToSeetingsCommand = new Command(() =>
        {
            // Opens SettingsView through a NavigationItem that also names ZonesMainListScroll. The
            // command changes no data.
            _currentAppPt41.NavigationManager.NavigateToView(new NavigationItem(typeof(ZonesMainListScroll),
                    typeof(SettingsView)), false, false);
        },
                () => true));
        Command _renameZoneCommand;
        public Command RenameZoneCommand => _renameZoneCommand ?? (_renameZoneCommand = new Command(async () =>
        {
            if (_currentAppPt41.AppData.SelectedProgramForEditing == null)
            {
                return;
            }
            // The prompt starts with the current name and limits input to MaxNameLength. A null
            // result means no new name, and the zone stays unchanged.
            var result = await DialogsManager.PromptAsync(SharedStrings.Rename, _currentAppPt41.AppData.SelectedProgramForEditing.Name, "",
                DialogsManager.DialogType.textPrompt, SharedDataConstants.MaxNameLength, false, false);
            if (result != null)
            {
                // The name is saved before "Title" is raised, so any title built from the zone
                // shows the stored name. The program message is queued and sent afterwards.
                _currentAppPt41.AppData.SelectedProgramForEditing.Name = result;
                await Pt41SpecificData.GetInstance().Repositories.ZoneRepository.SaveItemAsync(_currentAppPt41.AppData.SelectedProgramForEditing);
                Pt41SpecificData.GetInstance().AppWidthDataNotGen.RaisePropertyChanged("Title");
                MessagesWaitingToBeSendManager.GetInstance()
                    .AddMessage(
                        new SendProgramMessage(
                            _currentAppPt41.AppData.SelectedProgramForEditing));
                await MessagesWaitingToBeSendManager.GetInstance().SendTheMessages();
            }
        }, () => true));

        #endregion Properties
    }
}
