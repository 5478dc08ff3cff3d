/*
 * Holds the visibility of the time picker for one day of the selected zone's program. Every picker
 * close, OK or cancel, goes through the same save path, which queues the whole zone program for
 * the device and stores the day's time-temperature entries.
 */
using Pt41Mqtt.Data;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.DataSenders;
using SharedProjectQuamemex.NewComProtocol.Messages;
using Xamarin.Forms;

namespace Pt41Mqtt.ViewModels
{
    /// <summary>
    /// Editing one day of the selected zone's program, in the pattern of the PT32 app.
    /// </summary>
    public class DayDetailViewModel : ViewModelBase
    {
        private bool _isTimePickerVisible;

        private Command _timeTempTouchEndedCommand;
        public Command TimeTempTouchEndedCommand =>
            _timeTempTouchEndedCommand ?? (_timeTempTouchEndedCommand = new Command(TempTouchEnded, () => true));

        /// <summary>
        /// Queues the zone's program, then saves the day's entries.
        /// </summary>
        private async void TempTouchEnded()
        {
            var zone = Pt41SpecificData.GetInstance().AppData.SelectedProgramForEditing;
            // With no zone selected for editing, nothing is queued or saved.
            if (zone != null)
            {
                MessagesWaitingToBeSendManager.GetInstance().AddMessage(new SendProgramMessage(zone));
                ComProtocolConfig.Instance.Counter = 0;
                // The method is async void, so Execute returns before this save completes and the
                // command's caller cannot observe its outcome.
                await Pt41SpecificData.GetInstance().Repositories.TimeTempRepository.SaveItemsAsync(Pt41SpecificData.GetInstance().AppData.SelectedDayData.TimeTemperatureEntries);
            }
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
                // The null check never skips, because the property getter always creates the
                // command.
                TimeTempTouchEndedCommand?.Execute(null);
            }, () => true));

        private Command _timePickerCancelPressedCommand;
        public Command TimePickerCancelPressedCommand =>
            _timePickerCancelPressedCommand ?? (_timePickerCancelPressedCommand = new Command(() =>
            {
                // Cancel does the same as OK: besides hiding the picker, it still queues the
                // program and saves the entries.
                IsTimePickerVisible = false;
                TimeTempTouchEndedCommand?.Execute(null);
            }, () => true));
    }
}
