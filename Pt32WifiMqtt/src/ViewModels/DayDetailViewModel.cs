/*
 * Handles editing one day of a time–temperature program. When an edit ends, it queues the edited
 * program for sending, resets the protocol counter and saves that day's entries to the local
 * repository. Selecting a day writes the day into `ComProtocolConfig.Instance`, which other code
 * reads. The time picker's OK and Cancel commands both hide the picker and then run that same
 * edit-ended path. A helper lists the days that the current day can be copied to.
 */
using System.Collections.Generic;
using System.Linq;
using Pt32WifiMqtt.Data;
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.DataSenders;
using SharedProjectQuamemex.QuamemexModels;
using SharedProjectQuamemex.NewComProtocol.Messages;
using Xamarin.Forms;

namespace Pt32WifiMqtt.ViewModels
{
    public class DayDetailViewModel : Pt32ViewModelBase
    {
        #region Private fields

        private bool _isTimePickerVisible;

        #endregion

        #region Command
        private Command _timeTempTouchEndedCommand;
        public Command TimeTempTouchEndedCommand =>
            _timeTempTouchEndedCommand ?? (_timeTempTouchEndedCommand = new Command(TempTouchEnded, () =>
                                               {
                                                   return true;
                                               }));

        /// <summary>
        /// Async void, because it is used directly as a command action; the command returns before
        /// the save finishes.
        /// </summary>
        private async void TempTouchEnded()
        {
            // The check is on the program being edited, from which the message is built; the
            // day's entries are saved only inside this branch.
            if (Pt32SpecificData.GetInstance().AppData.SelectedProgramForEditing != null)
            {
                MessagesWaitingToBeSendManager.GetInstance().AddMessage(
                    new SendProgramMessage(Pt32SpecificData.GetInstance().AppData.SelectedProgramForEditing));
                // Set to zero once the program message is queued and before the save starts.
                ComProtocolConfig.Instance.Counter = 0;

                // Saves the entries of `SelectedDayData`, which is not the object checked above,
                // so it must be non-null too or this line throws.
                await Pt32SpecificData.GetInstance().Repositories.TimeTempRepository.SaveItemsAsync(Pt32SpecificData.GetInstance().AppData.SelectedDayData.TimeTemperatureEntries);
            }
        }

        /// <summary>
        /// Unlike the cached commands, a new `Command` is built on every read, so each binding gets
        /// its own instance.
        /// </summary>
        public Command DaySelectedCommand =>
            new Command<int>(DaySelected, CanDaySelected);

        private bool CanDaySelected(int arg)
        {
            return true;
        }

        private void DaySelected(int index)
        {
            // The index is cast without a range check: index 2 becomes the enum member with value
            // 2, and an out-of-range index becomes an undefined enum value.
            ComProtocolConfig.Instance.SelectedDay = (DayOfWeek.MyDayOfWeek)index;
        }

        public List<string> GetPossibleDaysToCopyTo()
        {
            var allDays = DayOfWeek.GetAllNames().ToList();
            // Removes the first name equal to the current day's text; with seven names, six
            // remain. If the text matches no name, nothing is removed and every day is returned.
            allDays.Remove(Pt32SpecificData.GetInstance().AppData.SelectedDayData.DayText);
            return allDays;
        }

        public bool IsTimePickerVisible
        {
            get { return _isTimePickerVisible; }
            set { Set(ref _isTimePickerVisible, value); }
        }

        private Command _timePickerOkPressedCommand;
        public Command TimePickerOkPressedCommand =>
            _timePickerOkPressedCommand ?? (_timePickerOkPressedCommand = new Command(() =>
            {
                IsTimePickerVisible = false;
                // Cancel below does the same as OK: both close the picker and still queue and save
                // the program.
                TimeTempTouchEndedCommand?.Execute(null);
            }, () => { return true; }));

        private Command _timePickerCancelPressedCommand;
        public Command TimePickerCancelPressedCommand =>
            _timePickerCancelPressedCommand ?? (_timePickerCancelPressedCommand = new Command(() =>
            {
                IsTimePickerVisible = false;
                TimeTempTouchEndedCommand?.Execute(null);
            }, () => { return true; }));
        #endregion
    }
}
