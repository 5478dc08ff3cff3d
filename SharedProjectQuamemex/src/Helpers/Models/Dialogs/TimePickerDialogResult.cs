/*
 * Holds the TimeSpan a time picker dialog returns, set through the constructor.
 */
using System;

namespace SharedProjectQuamemex.Helpers.Models.Dialogs
{
    public class TimePickerDialogResult
    {
        public TimePickerDialogResult(TimeSpan time)
        {
            Time = time;
        }

        public TimeSpan Time { get; set; }
    }
}
