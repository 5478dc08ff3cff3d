using System;
using SharedProjectQuamemex.SharedConstants;
using Xamarin.Forms;

namespace SharedProjectQuamemex.VisualElementsNoSkiaEfModels.ViewGenerators
{
    /// <summary>
    /// Builds a labelled date picker, optionally followed by a time label.
    /// </summary>
    public static class DateTimePickerGenerator
    {
        /// <summary>
        /// A caption, a date picker bound (two-way) to localBinding and, when timeSpanBinding is
        /// given, a time text beside it; tapping the time runs maxDateArgsCommand (which lets the
        /// user pick the time). A picked date runs command.
        /// minDateTimeBinding: this date is the earlier one of a pair, so it may not be after the
        /// bound date. maxDateTimeBinding / maxDateBinding: this date is the later one, so it may
        /// not be before the bound date. Without such a bound the earliest date is
        /// timePickerStartTime, or today.
        /// </summary>
        public static StackLayout GetDateTimePicker(string labelText, Command maxDateArgsCommand, Binding localBinding, Command command,
            Binding minDateTimeBinding = null, Binding maxDateTimeBinding = null, Binding timeSpanBinding = null, DateTime? timePickerStartTime = null,
            Binding maxDateBinding = null, Binding secondaryBinding = null, Binding defaultDateBinding = null)
        {
            var stack = new StackLayout();
            stack.Children.Add(new Label { Style = SharedVisualConstants.LabelWhiteStyle, Text = labelText });

            var row = new StackLayout { Orientation = StackOrientation.Horizontal };
            var datePicker = new DatePicker
            {
                Format = "dd.MM.yyyy",
                TextColor = SharedVisualConstants.WhiteColor,
                MinimumDate = timePickerStartTime ?? DateTime.Today,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };

            if (minDateTimeBinding != null)
            {
                datePicker.SetBinding(DatePicker.MaximumDateProperty, minDateTimeBinding);
            }

            if (maxDateTimeBinding != null)
            {
                datePicker.SetBinding(DatePicker.MinimumDateProperty, maxDateTimeBinding);
            }

            if (maxDateBinding != null)
            {
                datePicker.SetBinding(DatePicker.MinimumDateProperty, maxDateBinding);
            }

            datePicker.SetBinding(DatePicker.DateProperty, localBinding);
            datePicker.DateSelected += (sender, args) =>
            {
                if (command != null && command.CanExecute(args.NewDate))
                {
                    command.Execute(args.NewDate);
                }
            };
            row.Children.Add(datePicker);

            if (timeSpanBinding != null)
            {
                var timeLabel = new Label { Style = SharedVisualConstants.LabelWhiteStyle, VerticalOptions = LayoutOptions.Center };
                timeLabel.SetBinding(Label.TextProperty, timeSpanBinding);
                timeLabel.GestureRecognizers.Add(new TapGestureRecognizer { Command = maxDateArgsCommand });
                row.Children.Add(timeLabel);
            }

            stack.Children.Add(row);

            return stack;
        }
    }
}
