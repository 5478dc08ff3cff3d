/*
 * Builds the Xamarin.Forms views for a day-detail screen: two temperature tables, an on/off
 * time-program table and a horizontal day picker. Each public grid method asks a view factory for
 * tuples of labels and StepSliders, then places the tuple items in grid cells row by row. Most
 * controls bind by path strings such as AppData.SelectedDayDataTemp.TimeTemperatureEntries[i] with
 * no Source, so they resolve against whatever BindingContext the grid inherits, while min/max
 * limits and the selected day bind to ComProtocolConfig.Instance. Tapping a time label hands the
 * entry index to the caller's command, and tapping a value label opens a temperature picker whose
 * result is written back to the app data. Nothing is kept between calls, so every call creates new
 * views.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.QuamemexModels;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.Pages;
using SharedProjectQuamemex.SharedConstants;
using SharedProjectQuamemex.SkiasVisuals.SharedProjectQuamemex.SkiasVisuals;
using SharedProjectQuamemex.ValueConverters;
using Xamarin.Forms;

namespace SharedProjectQuamemex.VisualElementsNoSkiaEfModels.ViewGenerators
{
    /// <summary>
    /// Holds no fields, so an instance can be reused and each method call returns views that no
    /// other call shares.
    /// </summary>
    public class DayDetailGridGenerator
    {
        /// <summary>
        /// Lays out the three paired-time entries as two grid rows each: a centred "time – time"
        /// stack first, then the slider and its value label on the row below.
        /// </summary>
        public Grid GetTuvTableGrid(Command timeTempTouchEndedCommand, Command<int> timeLabelPressedCmd)
        {
            var stackGrid = new Grid()
            {
                ColumnSpacing = 5,
                RowSpacing = 15,
            };

            // The fixed 52-wide second column holds the formatted value label, and the slider
            // takes the remaining width.
            stackGrid.ColumnDefinitions = new ColumnDefinitionCollection
            {
                new ColumnDefinition { Width = GridLength.Star },
                new ColumnDefinition { Width = 52 },
            };

            var views = GetTuvTableViews(timeTempTouchEndedCommand, timeLabelPressedCmd);

            // Starts at -1 because the loop increments before its first use, so the first tuple
            // lands on row 0.
            int rowCount = -1;
            foreach (var tuple in views)
            {
                rowCount++;
                var timeStack = new StackLayout()
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.Center,
                    Spacing = 10,
                };

                timeStack.Children.Add(tuple.Item1);
                // The literal "-" sits between the start time (Item1) and end time (Item2) of the
                // pair.
                timeStack.Children.Add(new Label()
                {
                    Style = TimeLabelStyle,
                    Text = "-",
                });
                timeStack.Children.Add(tuple.Item2);

                // rowCount++ passes the current value and then increments it, so each tuple uses
                // two rows; with three tuples the time stacks get rows 0, 2, 4 and the sliders
                // rows 1, 3, 5.
                ViewHelper.AddElementToGrid(timeStack, stackGrid, rowCount++, 0, 1, 2);
                // The slider and its value label share the row that follows their time stack.
                ViewHelper.AddElementToGrid(tuple.Item3, stackGrid, rowCount, 0, 1, 1);
                ViewHelper.AddElementToGrid(tuple.Item4, stackGrid, rowCount, 1, 1, 1);
            }

            return stackGrid;
        }

        /// <summary>
        /// Lays out one row per temperature entry, with the time label, the slider and the value
        /// label side by side, giving six rows.
        /// </summary>
        public Grid GetTempTableGrid(Command timeTempTouchEndedCommand, Command<int> timeLabelPressedCmd)
        {
            var tableLayoutGrid = new Grid()
            {
                ColumnSpacing = 5, RowSpacing = 15,
            };

            // Fixed 70-wide time column and 52-wide value column, with the slider stretching
            // between them.
            tableLayoutGrid.ColumnDefinitions = new ColumnDefinitionCollection
            {
                new ColumnDefinition { Width = 70 },
                new ColumnDefinition { Width = GridLength.Star },
                new ColumnDefinition { Width = 52 },
            };

            var views = GetTempTableViews(timeTempTouchEndedCommand, timeLabelPressedCmd);

            var rowCount = -1;
            foreach (var tuple in views)
            {
                rowCount++;
                ViewHelper.AddElementToGrid(tuple.Item1, tableLayoutGrid, rowCount, 0, 1, 1);
                ViewHelper.AddElementToGrid(tuple.Item2, tableLayoutGrid, rowCount, 1, 1, 1);
                ViewHelper.AddElementToGrid(tuple.Item3, tableLayoutGrid, rowCount, 2, 1, 1);
            }

            return tableLayoutGrid;
        }

        /// <summary>
        /// Creates six (time label, slider, value label) tuples, one for each entry index 0 to 5 of
        /// SelectedDayDataTemp; GetTempTableGrid places them in this order.
        /// </summary>
        private List<Tuple<Label, StepSlider<double>, Label>> GetTempTableViews(Command timeTempTouchEndedCommand, Command<int> timeLabelPressedCmd)
        {

            var viewTupleList =new List<Tuple<Label, StepSlider<double>, Label>>();
            for (int i = 0; i < 6; i++)
            {
                // TouchEndedCommand is the caller's command, so finishing a drag runs the same
                // code as confirming a value in the picker.
                var visual = new StepSlider<double>()
                {
                    Style = SharedVisualConstants.GetStepSliderWithTempStepStyle<double>(),
                    Margin = new Thickness(5, 0, 5, 0),
                    VerticalOptions = LayoutOptions.Center,
                    TouchEndedCommand = timeTempTouchEndedCommand,
                };

                // No Source is set, so the path is resolved against the slider's inherited
                // BindingContext; for i = 3 it reads
                // AppData.SelectedDayDataTemp.TimeTemperatureEntries[3].Temperature.
                var binding = new Binding()
                {
                    Path = "AppData.SelectedDayDataTemp" + ".TimeTemperatureEntries[" + i + "]" + ".Temperature",
                };

                visual.SetBinding(StepSlider<double>.ValueProperty, binding);
                // The slider limits come from ComProtocolConfig.Instance rather than the day data,
                // so a change to TempRangeMin or TempRangeMax reaches every slider through these
                // bindings.
                visual.SetBinding(StepSlider<double>.MaxValueProperty, ViewHelper.GetBinding(ComProtocolConfig.Instance, nameof(ComProtocolConfig.Instance.TempRangeMax))); 
                visual.SetBinding(StepSlider<double>.MinValueProperty, ViewHelper.GetBinding(ComProtocolConfig.Instance, nameof(ComProtocolConfig.Instance.TempRangeMin)));

                var timeLabel = new Label()
                {
                    Style = TimeLabelStyle,
                };

                binding = new Binding()
                {
                    Path = "AppData.SelectedDayDataTemp" + ".TimeTemperatureEntries[" + i + "]" + ".TimeFormated",
                };
                timeLabel.SetBinding(Label.TextProperty, binding);
                // CommandParameter takes the value of i when the recognizer is built, so each
                // label sends its own entry index to timeLabelPressedCmd.
                timeLabel.GestureRecognizers.Add(new TapGestureRecognizer()
                {
                    Command = timeLabelPressedCmd,
                    CommandParameter = i,
                });

                // Shows the slider's formatted value and, when tapped, opens a picker as an
                // alternative to dragging.
                Label tAtLabel = new Label()
                {
                    VerticalOptions = LayoutOptions.Center,
                    Style = SharedVisualConstants.LabelGrayStyle,
                };

                // A for-loop variable is shared by all iterations, so a lambda that captured i
                // directly would see 6 after the loop and index out of range; i1 holds this
                // iteration's value.
                var i1 = i;
                tAtLabel.GestureRecognizers.Add(new TapGestureRecognizer()
                {
                    Command = new Command(async () =>
                    {
                        var currentApp = (AppBase) Application.Current;
                        // The picker opens on the current temperature of entry i1, taken from
                        // AppSpecificData.SelectedDayData, and is limited to
                        // TempRangeMin..TempRangeMax.
                        var temp = await DialogsManager.ShowTempPicker(currentApp.AppSpecificData.SelectedDayData
                            .TimeTemperatureEntries[i1].Temperature, 0.5, ComProtocolConfig.Instance.TempRangeMin,
                            ComProtocolConfig.Instance.TempRangeMax);
                        // A null result leaves the entry unchanged and does not run the
                        // touch-ended command.
                        if (temp.HasValue)
                        {
                            currentApp.AppSpecificData.SelectedDayData.TimeTemperatureEntries[i1].Temperature = temp.Value;
                            timeTempTouchEndedCommand.Execute(null); // To actualize binding
                        }
                    })
                });

                // Binds to the slider itself rather than the data, so the label follows ShownValue
                // while the slider moves; "{0:00.0}°" pads to two integer digits, e.g. 7.5 shows
                // as "07.5°".
                binding = new Binding()
                {
                    Source = visual,
                    Path = nameof(StepSlider<double>.ShownValue),
                    StringFormat = "{0:00.0}°"
                };
                
                tAtLabel.SetBinding(Label.TextProperty, binding);

                viewTupleList.Add(new Tuple<Label, StepSlider<double>, Label>(timeLabel, visual, tAtLabel));
            }

            return viewTupleList;
        }

        /// <summary>
        /// Creates three tuples for entry pairs (0,1), (2,3) and (4,5) of SelectedDayDataTuv: each
        /// tuple has two time labels but only one slider, bound to the temperature of the even
        /// entry.
        /// </summary>
        public List<Tuple<Label, Label, StepSlider<double>, Label>> GetTuvTableViews(Command timeTempTouchEndedCommand, Command<int> timeLabelPressedCmd)
        {
            var viewTupleList =new List<Tuple<Label, Label,StepSlider<double>, Label>>();
            // Steps by 2 so each pass covers entry i and its odd partner i + 1.
            for (var i = 0; i < 6; i += 2)
            {
                // Step = 1 is set here directly, so it takes precedence over any Step setter in
                // the shared temperature style.
                var visual = new StepSlider<double>()
                {
                    Style = SharedVisualConstants.GetStepSliderWithTempStepStyle<double>(),
                    Step = 1,
                    Margin = new Thickness(5, 0, 5, 0),
                    VerticalOptions = LayoutOptions.Center,
                    TouchEndedCommand = timeTempTouchEndedCommand,
                };
                 
                // Only entry i's Temperature is bound, so a slider change never touches entry i +
                // 1.
                var binding = new Binding()
                {
                    Path = "AppData.SelectedDayDataTuv" + ".TimeTemperatureEntries[" + i + "]" + ".Temperature",
                };

                visual.SetBinding(StepSlider<double>.ValueProperty, binding);
                // Limits come from MinTuvTemp and MaxTuvTemp instead of the TempRange values used
                // by the six-row table.
                visual.SetBinding(StepSlider<double>.MaxValueProperty, ViewHelper.GetBinding(ComProtocolConfig.Instance, nameof(ComProtocolConfig.Instance.MaxTuvTemp))); 
                visual.SetBinding(StepSlider<double>.MinValueProperty, ViewHelper.GetBinding(ComProtocolConfig.Instance, nameof(ComProtocolConfig.Instance.MinTuvTemp)));

                var timeLabel = new Label()
                {
                    Style = TimeLabelStyle,
                };

                binding = new Binding()
                {
                    Path = "AppData.SelectedDayDataTuv" + ".TimeTemperatureEntries[" + i + "]" + ".TimeFormated",
                };
                timeLabel.SetBinding(Label.TextProperty, binding);
                timeLabel.GestureRecognizers.Add(new TapGestureRecognizer()
                {
                    Command = timeLabelPressedCmd,
                    CommandParameter = i
                });

                // The second time label shows and reports the odd entry i + 1, so tapping it sends
                // i + 1 to timeLabelPressedCmd.
                var timeLabel2 = new Label()
                {
                    Style = TimeLabelStyle,
                };

                binding = new Binding()
                {
                    Path = "AppData.SelectedDayDataTuv" + ".TimeTemperatureEntries[" + (i + 1) + "]" + ".TimeFormated",
                };
                timeLabel2.SetBinding(Label.TextProperty, binding);
                timeLabel2.GestureRecognizers.Add(new TapGestureRecognizer()
                {
                    Command = timeLabelPressedCmd,
                    CommandParameter = i + 1,
                });

                // Built before the label it targets and applied after the tap handler is added;
                // the format gives e.g. 45 as "45.0°".
                binding = new Binding()
                {
                    Source = visual,
                    Path = nameof(StepSlider<double>.ShownValue),
                    StringFormat = "{0:00.0}°"
                };

                Label tAtLabel = new Label()
                {
                    VerticalOptions = LayoutOptions.Center,
                    Style = SharedVisualConstants.LabelGrayStyle,
                };

                // Copies the loop variable for the same capture reason as i1 in GetTempTableViews;
                // here it is always 0, 2 or 4.
                var iCopy = i;
                tAtLabel.GestureRecognizers.Add(new TapGestureRecognizer()
                {
                    Command = new Command(async () =>
                    {
                        var currentApp = (AppBase) Application.Current;
                        // Reads and later writes entry iCopy of AppSpecificData.SelectedDayData,
                        // using the MinTuvTemp..MaxTuvTemp range.
                        var temp = await DialogsManager.ShowTempPicker(currentApp.AppSpecificData.SelectedDayData
                            .TimeTemperatureEntries[iCopy].Temperature, 0.5, ComProtocolConfig.Instance.MinTuvTemp,
                            ComProtocolConfig.Instance.MaxTuvTemp);
                        if (temp.HasValue)
                        {
                            currentApp.AppSpecificData.SelectedDayData.TimeTemperatureEntries[iCopy].Temperature = temp.Value;
                            timeTempTouchEndedCommand.Execute(null); // To actualize binding
                        }
                    })
                });

                tAtLabel.SetBinding(Label.TextProperty, binding);

                // Item order (first time, second time, slider, value) matches how GetTuvTableGrid
                // reads Item1 to Item4.
                viewTupleList.Add(new Tuple<Label, Label, StepSlider<double>, Label>(timeLabel, timeLabel2, visual, tAtLabel));
            }

            return viewTupleList;
        }
        
        /// <summary>
        /// Builds a six-row, two-column table with the on stack of each entry in the left column
        /// and its off stack in the right.
        /// </summary>
        public Grid GetTimeProgramGrid(Command<Tuple<int, bool>> timeLabelPressedCmd)
        {
            var stackGrid = new Grid()
            {
                ColumnSpacing = 10,
                RowSpacing = 15,
            };

            stackGrid.ColumnDefinitions = new ColumnDefinitionCollection
            {
                new ColumnDefinition { Width = GridLength.Star },
                new ColumnDefinition { Width = GridLength.Star },
            };

            // Always returns six tuples, so the grid always has rows 0 to 5.
            var tupleTimeProg = GetOnOffStactTupleTimeProgram(timeLabelPressedCmd);
            
            var rowCount = -1;
            foreach (var tuple in tupleTimeProg)
            {
                rowCount++;
                
                ViewHelper.AddElementToGrid(tuple.Item1, stackGrid, rowCount, 0, 1, 1);
                ViewHelper.AddElementToGrid(tuple.Item2, stackGrid, rowCount, 1, 1, 1);
            }
           
            return stackGrid;
        }

        /// <summary>
        /// Creates a new Style on every get, so each label gets its own instance: white base style,
        /// bold, text centred both ways, with a 10-unit left margin.
        /// </summary>
        Style TimeLabelStyle
        {
            get
            {
                return new Style(typeof(Label))
                {
                    BasedOn = SharedVisualConstants.LabelWhiteStyle,
                    Setters =
                    {
                        new Setter{ Property = Label.FontAttributesProperty , Value = FontAttributes.Bold },
                        new Setter{ Property = Label.VerticalTextAlignmentProperty , Value = TextAlignment.Center },
                        new Setter{ Property = Label.HorizontalTextAlignmentProperty , Value = TextAlignment.Center },
                        new Setter{ Property = Label.MarginProperty , Value = new Thickness(10, 0, 0, 0) },
                    }
                };
            }
        }

        /// <summary>
        /// For each entry 0 to 5 of SelectedDayDataTimeProgram, pairs an "on" stack (start time
        /// plus green on-text) with an "off" stack (end time plus red off-text).
        /// </summary>
        private Tuple<StackLayout, StackLayout>[] GetOnOffStactTupleTimeProgram(Command<Tuple<int, bool>> timeLabelPressedCmd)
        {
            Tuple<StackLayout, StackLayout>[] tupleOnOff = new Tuple<StackLayout, StackLayout>[6];

            for (int i = 0; i < 6; i++)
            {
                var onPartStack = new StackLayout()
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.Center,
                };

                // switchOnLabel shows the bound time, while switchOnTimeLabel only shows the fixed
                // on-text and has no tap handler.
                var switchOnLabel = new Label();
                var switchOnTimeLabel = new Label()
                {
                    Text = SharedStrings.OnSwitchText,
                    TextColor = SharedVisualConstants.GreenColor,
                    FontAttributes = FontAttributes.Bold,
                };
                var switchOffTimeLabel = new Label()
                {
                    Text = SharedStrings.OffSwitchText,
                    TextColor = SharedVisualConstants.RedColor,
                    FontAttributes = FontAttributes.Bold,
                };

                onPartStack.Children.Add(switchOnLabel); 
                onPartStack.Children.Add(switchOnTimeLabel); 

                switchOnLabel.Style = TimeLabelStyle;
                var switchOffLabel = new Label();
                switchOffLabel.Style = TimeLabelStyle;

                // The on label shows TimeFormated and the off label below shows TimeOffFormated of
                // the same entry.
                var binding = new Binding()
                {
                    Path = "AppData.SelectedDayDataTimeProgram" + $".TimeTemperatureEntries[{i}]" + ".TimeFormated",
                };
                switchOnLabel.SetBinding(Label.TextProperty, binding);

                binding = new Binding()
                {
                    Path = "AppData.SelectedDayDataTimeProgram" + $".TimeTemperatureEntries[{i}]" + ".TimeOffFormated",
                };
                switchOffLabel.SetBinding(Label.TextProperty, binding);

                // The tuple's bool tells the command which edge was tapped: (i, true) for the on
                // time and (i, false) for the off time.
                switchOnLabel.GestureRecognizers.Add(new TapGestureRecognizer()
                {
                    Command = timeLabelPressedCmd,
                    CommandParameter = new Tuple<int, bool>(i, true),
                });
                switchOffLabel.GestureRecognizers.Add(new TapGestureRecognizer()
                {
                    Command = timeLabelPressedCmd,
                    CommandParameter = new Tuple<int, bool>(i, false),
                });

                var offPartStack = new StackLayout()
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.Center,
                };

                offPartStack.Children.Add(switchOffLabel); 
                offPartStack.Children.Add(switchOffTimeLabel); 

                // Written by index into a fixed array of six, so position i always matches entry
                // i.
                tupleOnOff[i] = new Tuple<StackLayout, StackLayout>(onPartStack,offPartStack);
            }

            return tupleOnOff;
        }

        /// <summary>
        /// Builds a scroll picker over the DayDatas of the program being edited: each item shows
        /// its DayText, and an item whose index equals the int value of
        /// ComProtocolConfig.Instance.SelectedDay is coloured BlueColor while the others are
        /// WhiteColor.
        /// </summary>
        public ScrollView GeneratoTopScroll<T>(AppWidthDataBase<T> appWidthData,  Action itempPressedAction = null) where T : ProgramModel
        {
            ScrollPickerGenerator<DayDataModel> gener = new ScrollPickerGenerator<DayDataModel>();
            return gener.ActualiseBindings(appWidthData.SelectedProgramForEditing.DayDatas,
                model1 => { return new Binding() { Source = model1, Path = nameof(DayDataModel.DayText), }; },
                 new Command<int>(index =>
                {
                    // Item positions map to day records by offset from the smallest Id; with Ids
                    // 10 to 16, index 2 looks up Id 12.
                    var minId = (appWidthData.SelectedProgramForEditing.DayDatas.Min(x => x.Id));

                    var selected = appWidthData.SelectedProgramForEditing.DayDatas.FirstOrDefault(x => x.Id == minId + index);
                    // SelectedDay is set from the index itself, not from the record found, and is
                    // left unchanged when no record has that Id.
                    if (selected != null)
                        ComProtocolConfig.Instance.SelectedDay = (CustomTypes.DayOfWeek.MyDayOfWeek) index;

                    // Runs even when no matching day was found.
                    itempPressedAction?.Invoke();
                }),
                index =>
                new Binding()
                {
                    Source = ComProtocolConfig.Instance,
                    Path = nameof(ComProtocolConfig.Instance.SelectedDay),
                    Converter = new FunctionsConverterWithParam<CustomTypes.DayOfWeek.MyDayOfWeek,Color, int>()
                    { ConvertValueFunc = (day, i) => { return (i == (int)day) ? SharedVisualConstants.BlueColor : SharedVisualConstants.WhiteColor; } },
                    ConverterParameter = index,
                });
        }
    }
}
