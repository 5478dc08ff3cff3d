/*
 * Builds the Xamarin.Forms views for a device settings page: labels, entries, pickers, step
 * sliders, a radial selector and buttons, each bound to shared state. That state is the
 * ComProtocolConfig.Instance singleton, the app's selected device and the app's WiFi
 * configuration. Every method is static and keeps no state of its own, so each call creates new
 * controls. Some methods return the finished view and others append it to a StackLayout the caller
 * passes in. Values move through bindings, and user actions go back through commands the caller
 * supplies; AddRegulationStack composes GetHystStack and GetPiStack.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using SharedProjectQuamemex.Pages;
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.Data;
using static SharedProjectQuamemex.Data.LanguageOfDeviceHelper;
using static SharedProjectQuamemex.Data.Pt59PZModeHelper;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.SharedConstants;
using Styles = SharedProjectQuamemex.SharedConstants.SharedVisualConstants;
using SharedProjectQuamemex.SkiasVisuals.SharedProjectQuamemex.SkiasVisuals;
using SharedProjectQuamemex.ValueConverters;
using SharedProjectQuamemex.SkiasVisuals;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;
using DeviceModel = SharedProjectQuamemex.Models.DeviceModelBase;

namespace SharedProjectQuamemex.VisualElementsNoSkiaEfModels.ViewGenerators
{
    /// <summary>
    /// Static factory with no fields besides the CurrentApp accessor; callers place the returned
    /// views on their own pages.
    /// </summary>
    public class SettingsPageViewsGenerator
    {
        /// <summary>
        /// Casts Application.Current to AppBase on every access, so an application object of
        /// another type throws InvalidCastException here. Bindings below read SelectedDevice once,
        /// when the view is built, and keep that object as their source; views built before the
        /// selected device is replaced keep showing the old device.
        /// </summary>
        static AppBase CurrentApp => (AppBase)Application.Current;

        /// <summary>
        /// Returns a two-row editable grid for the selected device's IP address and port, styled
        /// for a white background, with labels in the auto-width column and entries stretching
        /// across the star column.
        /// </summary>
        public static Grid GenerateSettingsWifiGrid()
        {
            // Index of the next free row; each field's label and entry share a row, and the
            // post-increment on the entry call moves to the next row.
            int rowCount = 0;
            Grid topGrid = new Grid();
            topGrid.ColumnDefinitions = new ColumnDefinitionCollection
            {
                new ColumnDefinition { Width = GridLength.Auto },
                new ColumnDefinition { Width = GridLength.Star },
            };

            RowDefinitionCollection rowDefinitions = new RowDefinitionCollection();
            // One auto-height row per field: row 0 for the IP address, row 1 for the port.
            for (int i = 0; i < 2; i++)
            {
                rowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }
            topGrid.RowDefinitions = rowDefinitions;

            //IP address
            Label ipLab = new Label { Text = SharedStrings.IPAddress, Style = Styles.LabelBlackStyle };
            topGrid.Children.Add(ipLab);
            EntryStyled ipEntry = new EntryStyled
            {
                IsOnWhiteBackground = true,
                RegexText = "[^0-9.]",
                MaxLength = 15,
                Style = Styles.EntryBlackTextStyle
            };
            // Entry text defaults to two-way binding, so edits are written straight back to the
            // selected device's IpAddress.
            ipEntry.SetBinding(Entry.TextProperty, new Binding
            {
                Source = CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice,
                Path = nameof(DeviceModel.IpAddress)
            });
            // The label goes to row 0, column 0; the entry call then uses row 0, column 1 and
            // leaves rowCount at 1 for the port row.
            ViewHelper.AddElementToGrid(ipLab, topGrid, rowCount, 0);
            ViewHelper.AddElementToGrid(ipEntry, topGrid, rowCount++, 1);

            //Port
            Label portLab = new Label { Text = SharedStrings.Port, Style = Styles.LabelBlackStyle };
            // MaxLength 5 allows up to five characters, enough for the largest port number, 65535.
            EntryStyled portEntry = new EntryStyled
            {
                IsOnWhiteBackground = true,
                IsNumeric = true,
                MaxLength = 5,
                Style = Styles.EntryBlackTextStyle
            };
            portEntry.SetBinding(Entry.TextProperty, new Binding
            {
                Source = CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice,
                Path = nameof(DeviceModel.PortNumber)
            });
            ViewHelper.AddElementToGrid(portLab, topGrid, rowCount, 0);
            ViewHelper.AddElementToGrid(portEntry, topGrid, rowCount++, 1);

            return topGrid;
        }

        /// <summary>
        /// Returns the device information grid: name, optional password, app language, optional
        /// device language, serial number, firmware version and a maintenance warning. Optional
        /// rows are left out entirely, so every later row moves up. langOfDeviceBinding is only
        /// used when langOfDeviceHelper is not null, and isLanguageOfDeviceVisibleBinding only
        /// affects the device language row.
        /// </summary>
        public static Grid GenerateAboutDeviceGrid(List<string> languagesOfAppPickerItems, SharedConfig shraredConfig, EnumHelperBase<DeviceLanguage> langOfDeviceHelper, Binding langOfDeviceBinding, bool shouldAddPassword, Func<Binding> isLanguageOfDeviceVisibleBinding = null)
        {
            Grid topGrid = new Grid();
            topGrid.BackgroundColor = SharedVisualConstants.PageBackground;
            topGrid.ColumnDefinitions = new ColumnDefinitionCollection
            {
                new ColumnDefinition { Width = GridLength.Auto },
                new ColumnDefinition { Width = GridLength.Star },
            };

            RowDefinitionCollection rowDefinitions = new RowDefinitionCollection();
            // Six auto-height rows are declared up front; the number of rows actually filled
            // depends on the two optional sections.
            for (int i = 0; i < 6; i++)
            {
                rowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }
            topGrid.RowDefinitions = rowDefinitions;

            // Trace with a password and no device language helper: name 0, password 1, app
            // language 2, serial 3, firmware 4, maintenance 5.
            int rowCount = 0;

            //Name
            Label nameLab = new Label { Text = SharedStrings.Name, Style = Styles.LabelWhiteStyle };
            Label nameVal = new Label
            {
                Style = Styles.LabelGrayStyle,
                HorizontalOptions = LayoutOptions.End
            };
            // Read-only display of the selected device's Name, right-aligned in the value column.
            nameVal.SetBinding(Label.TextProperty, ViewHelper.GetBinding(CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice, nameof(DeviceModel.Name)));
            ViewHelper.AddElementToGrid(nameLab, topGrid, rowCount, 0);
            ViewHelper.AddElementToGrid(nameVal, topGrid, rowCount++, 1);

            //Password
            if (shouldAddPassword)
            {
                // Only reached when shouldAddPassword is true; otherwise the app language row
                // takes this row index.
                Label lab = new Label
                {
                    Style = SharedVisualConstants.LabelWhiteStyle,
                    Text = SharedStrings.Password
                };
                // Masked entry limited to six characters and styled for the dark page background,
                // unlike the white-background entries in GenerateSettingsWifiGrid.
                EntryStyled entry = new EntryStyled()
                {
                    IsOnWhiteBackground = false,
                    MaxLength = 6,
                    IsPassword = true
                };
                // Bound to the singleton config rather than the selected device, so the typed
                // password is stored in ComProtocolConfig.Instance.
                entry.SetBinding(Entry.TextProperty, ViewHelper.GetBinding(ComProtocolConfig.Instance, nameof(ComProtocolConfig.DevicePasswordSetByUser)));
                ViewHelper.AddElementToGrid(lab, topGrid, rowCount, 0);
                ViewHelper.AddElementToGrid(entry, topGrid, rowCount++, 1);
            }

            //Language of app settings
            Label langLab = new Label { Text = SharedStrings.LanguageOfApp, Style = Styles.LabelWhiteStyle, VerticalOptions = LayoutOptions.Center };
            Picker langPicker = new Picker
            {
                ItemsSource = languagesOfAppPickerItems,
                Style = SharedVisualConstants.PickerStyle,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Start,
            };
            // The picker's selected index is bound to LanguageIndex, so position i in
            // languagesOfAppPickerItems must mean the same language as index i in SharedConfig.
            langPicker.SetBinding(Picker.SelectedIndexProperty, new Binding
            {
                Source = shraredConfig,
                Path = nameof(SharedConfig.LanguageIndex),
            });
            ViewHelper.AddElementToGrid(langLab, topGrid, rowCount, 0);
            ViewHelper.AddElementToGrid(langPicker, topGrid, rowCount, 1);
            // Incremented separately because both calls above use the same rowCount value for the
            // label and the picker.
            rowCount++;

            //Language of device settings
            if (langOfDeviceHelper != null)
            {
                // Built only when a device language helper is supplied; without one the serial
                // number row takes this index.
                Label lab2 = new Label { Text = SharedStrings.LanguageOfDevice, Style = Styles.LabelWhiteStyle, VerticalOptions = LayoutOptions.Center };
                // ViewHelper builds the picker from the helper's enum items together with the
                // caller's selection binding.
                Picker language = ViewHelper.GetPicker(langOfDeviceBinding, langOfDeviceHelper);
                language.HorizontalOptions = LayoutOptions.End;
                if (isLanguageOfDeviceVisibleBinding != null)
                {
                    // The factory is invoked once per element, so the label and the picker each
                    // get their own Binding object.
                    lab2.SetBinding(Label.IsVisibleProperty, isLanguageOfDeviceVisibleBinding());
                }
                if (isLanguageOfDeviceVisibleBinding != null)
                {
                    language.SetBinding(Picker.IsVisibleProperty, isLanguageOfDeviceVisibleBinding());
                }
                ViewHelper.AddElementToGrid(lab2, topGrid, rowCount, 0);
                ViewHelper.AddElementToGrid(language, topGrid, rowCount, 1);
                rowCount++;
            }

            //Serial number
            Label serialNumberLab = new Label { Text = SharedStrings.SerialNumber, Style = Styles.LabelWhiteStyle };
            // Read-only serial number taken from the selected device's UniqueIdentifier and
            // aligned to the right edge.
            Label serialNumberPick = new Label
            {
                Style = Styles.LabelGrayStyle,
                HorizontalTextAlignment = TextAlignment.End,
                HorizontalOptions = LayoutOptions.End,
            };
            serialNumberPick.SetBinding(Label.TextProperty, new Binding
            {
                Source = CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice,
                Path = nameof(DeviceModel.UniqueIdentifier)
            });
            ViewHelper.AddElementToGrid(serialNumberLab, topGrid, rowCount, 0);
            ViewHelper.AddElementToGrid(serialNumberPick, topGrid, rowCount++, 1);

            //Firmware version
            Label firmVersLab = new Label { Text = SharedStrings.FirmwareVersion, Style = Styles.LabelWhiteStyle };
            Label firmVersVal = new Label
            {
                Style = Styles.LabelGrayStyle,
                HorizontalOptions = LayoutOptions.End,
                HorizontalTextAlignment = TextAlignment.End,
            };
            // Shows the firmware version text the device model exposes as FirmwareVersionString.
            firmVersVal.SetBinding(Label.TextProperty, new Binding
            {
                Source = CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice,
                Path = nameof(DeviceModel.FirmwareVersionString),
            });
            ViewHelper.AddElementToGrid(firmVersLab, topGrid, rowCount, 0);
            ViewHelper.AddElementToGrid(firmVersVal, topGrid, rowCount++, 1);

            //Maintanace needed
            Label maintanceNeedLab = new Label
            {
                Style = SharedVisualConstants.LabelWhiteStyle,
                TextColor = SharedVisualConstants.RedColor,
                Text = SharedStrings.MaintenanceNeeded,
            };
            // The red warning text is only visible while ComProtocolConfig.Instance reports
            // IsMaintenanceNeeded; otherwise its row stays empty.
            maintanceNeedLab.SetBinding(Label.IsVisibleProperty, ViewHelper.GetBinding(ComProtocolConfig.Instance, nameof(ComProtocolConfig.IsMaintenanceNeeded)));
            // Placed in column 0 only, with nothing in the value column of that row.
            ViewHelper.AddElementToGrid(maintanceNeedLab, topGrid, rowCount++, 0);

            return topGrid;
        }

        /// <summary>
        /// Returns a read-only network summary of IP address, port, MAC address and SSID, followed
        /// by a refresh button. The caller's command does the refresh; this grid only shows
        /// whatever the bound properties hold.
        /// </summary>
        public static Grid GetNetworkDataGrid(Command actualiseCommand)
        {
            // Five fixed auto rows; unlike the other grids, rows are addressed by literal indices
            // 0 to 4 instead of a running counter.
            Grid grid = new Grid
            {
                BackgroundColor = SharedVisualConstants.MostTransparentColor,
                Padding = 10,
                ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition{ Width = GridLength.Auto },
                    new ColumnDefinition{ Width = GridLength.Star },
                },
                RowDefinitions = new RowDefinitionCollection
                {
                    new RowDefinition{ Height = GridLength.Auto },
                    new RowDefinition{ Height = GridLength.Auto },
                    new RowDefinition{ Height = GridLength.Auto },
                    new RowDefinition{ Height = GridLength.Auto },
                    new RowDefinition{ Height = GridLength.Auto },
                },
            };

            //IP Address
            Label ipAddresLab = new Label { Text = SharedStrings.IPAddress, Style = Styles.LabelWhiteStyle };
            Label ipAddressVal = new Label
            {
                Style = Styles.LabelGrayStyle,
                HorizontalOptions = LayoutOptions.End,
                HorizontalTextAlignment = TextAlignment.End,
            };
            // Same selected-device IpAddress as the editable entry in GenerateSettingsWifiGrid,
            // shown here as a label only.
            ipAddressVal.SetBinding(Label.TextProperty, new Binding
            {
                Source = CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice,
                Path = nameof(DeviceModel.IpAddress),
            });
            ViewHelper.AddElementToGrid(ipAddresLab, grid, 0, 0);
            ViewHelper.AddElementToGrid(ipAddressVal, grid, 0, 1);

            //Port
            Label portLab = new Label { Text = SharedStrings.Port, Style = Styles.LabelWhiteStyle };
            Label portVal = new Label
            {
                Style = Styles.LabelGrayStyle,
                HorizontalOptions = LayoutOptions.End,
                HorizontalTextAlignment = TextAlignment.End,
            };
            portVal.SetBinding(Label.TextProperty, new Binding
            {
                Source = CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice,
                Path = nameof(DeviceModel.PortNumber),
            });
            ViewHelper.AddElementToGrid(portLab, grid, 1, 0);
            ViewHelper.AddElementToGrid(portVal, grid, 1, 1);

            //MacRaddress
            Label macLab = new Label { Text = WiFiEtherStrings.MacAddress, Style = Styles.LabelWhiteStyle };
            Label macVal = new Label
            {
                Style = Styles.LabelGrayStyle,
                HorizontalOptions = LayoutOptions.End,
                HorizontalTextAlignment = TextAlignment.End,
            };
            macVal.SetBinding(Label.TextProperty, new Binding
            {
                Source = CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice,
                Path = nameof(DeviceModel.MacAddress),
            });
            ViewHelper.AddElementToGrid(macLab, grid, 2, 0);
            ViewHelper.AddElementToGrid(macVal, grid, 2, 1);


            // The caption is a fixed literal rather than a localized resource, so it reads the
            // same in every language.
            Label ssidLab = new Label { Text = "SSID", Style = Styles.LabelWhiteStyle };
            Label ssidVal = new Label
            {
                Style = Styles.LabelGrayStyle,
                HorizontalOptions = LayoutOptions.End,
                HorizontalTextAlignment = TextAlignment.End,
            };
            // The SSID comes from the app's WifiEtherConfig, not from the selected device like the
            // rows above.
            ssidVal.SetBinding(Label.TextProperty, new Binding
            {
                Source = CurrentApp.WifiEtherConfig,
                Path = nameof(WifiEtherConfig.Ssid),
            });
            ViewHelper.AddElementToGrid(ssidLab, grid, 3, 0);
            ViewHelper.AddElementToGrid(ssidVal, grid, 3, 1);

            // The button fills the last row; the trailing arguments after row 4 and column 0
            // control its placement in the grid.
            ViewHelper.AddElementToGrid(new WrapButton
            {
                Style = SharedVisualConstants.BlueButtonStyle,
                Text = SharedStrings.Actualize,
                Command = actualiseCommand,
            }, grid, 4, 0, 1, 2);

            return grid;
        }

        /// <summary>
        /// Returns the PI regulation settings: interval length, minimum start time and bandwidth,
        /// each a caption row followed by its slider. Each slider reports through its own
        /// TouchEndedCommand, and the whole stack hides itself while PI regulation is not selected.
        /// </summary>
        public static StackLayout GetPiStack(Command piIntervalLengthCommand, Command minMinutesPiCommand, Command piBandwidthCommand)
        {
            StackLayout piTopStack = new StackLayout();
            // This visibility binding is set here on every call, so callers such as
            // AddRegulationStack do not need to manage it.
            piTopStack.SetBinding(VisualElement.IsVisibleProperty, new Binding { Source = ComProtocolConfig.Instance, Path = nameof(ComProtocolConfig.IsPiSelected) });
            //Pi interval length
            StepSlider<double> piInterLength = new StepSlider<double>
            {
                Style = SharedVisualConstants.GetStepSliderTime<double>(),
                Step = 1,
                MinValue = 5,
                MaxValue = 20,
                TouchEndedCommand = piIntervalLengthCommand,
            };
            // Range 5 to 20 with step 1 gives 16 possible whole-minute values.
            piInterLength.SetBinding(StepSlider<double>.ValueProperty, new Binding { Source = ComProtocolConfig.Instance, Path = nameof(ComProtocolConfig.PiIntervalLength) });
            // The caption row is added to the stack first, so it sits above the slider added on
            // the next line.
            ViewHelper.AddRightLeftLabelsForSliderFunc(piTopStack, SharedStrings.PiIntervalLength, piInterLength, "{0} min");
            piTopStack.Children.Add(piInterLength);

            //Pi minimal start time
            StepSlider<double> piOptimumStart = new StepSlider<double>
            {
                Style = SharedVisualConstants.GetStepSliderTime<double>(),
                TouchEndedCommand = minMinutesPiCommand,
            };
            // No Step, MinValue or MaxValue is set here; the selectable values come entirely from
            // the config's MinStartTimesAvailableValues list.
            piOptimumStart.SetBinding(StepSlider<double>.PossibleValuesProperty, new Binding { Source = ComProtocolConfig.Instance, Path = nameof(ComProtocolConfig.MinStartTimesAvailableValues) });
            piOptimumStart.SetBinding(StepSlider<double>.ValueProperty, new Binding { Source = ComProtocolConfig.Instance, Path = nameof(ComProtocolConfig.MinMinutesNumberPi) });
            ViewHelper.AddRightLeftLabelsForSliderFunc(piTopStack, SharedStrings.MinStartTime, piOptimumStart, "{0} min");
            piTopStack.Children.Add(piOptimumStart);

            //Pi bandwidth
            StepSlider<double> pibandwidth = new StepSlider<double>
            {
                Style = SharedVisualConstants.GetStepSliderTempStyle<double>(),
                Step = 0.1,
                MinValue = 0.5,
                MaxValue = 3,
                TouchEndedCommand = piBandwidthCommand,
            };
            // Range 0.5 to 3 with step 0.1 gives 26 values, since (3 − 0.5) / 0.1 + 1 = 26.
            pibandwidth.SetBinding(StepSlider<double>.ValueProperty, new Binding { Source = ComProtocolConfig.Instance, Path = nameof(ComProtocolConfig.PiBandwidth) });
            // "{0:F1}°" always shows one decimal place: a value of 1.2 appears as "1.2°" and 3 as
            // "3.0°".
            ViewHelper.AddRightLeftLabelsForSliderFunc(piTopStack, SharedStrings.PiBandwidth, pibandwidth, "{0:F1}°");
            piTopStack.Children.Add(pibandwidth);
            return piTopStack;
        }

        /// <summary>
        /// Returns the hysteresis settings: temperature and minimum start time. The stack's
        /// visibility follows isVisibleBinding when one is given; with null it stays at the
        /// default, visible.
        /// </summary>
        public static StackLayout GetHystStack(Command hystTempCommand, Command minMinutesNumberHystCommand, Binding isVisibleBinding)
        {
            StackLayout hystTopStack = new StackLayout();
            if (isVisibleBinding != null)
            {
                hystTopStack.SetBinding(VisualElement.IsVisibleProperty, isVisibleBinding);
            }
            //Hysteresis temperature
            StepSlider<double> hystTemp = new StepSlider<double>
            {
                Style = SharedVisualConstants.GetStepSliderTempStyle<double>(),
                TouchEndedCommand = hystTempCommand,
                PossibleValues = SharedDataConstants.HysteresisTempValues
            };
            // The temperature slider can only take the values listed in
            // SharedDataConstants.HysteresisTempValues, not an even step range.
            hystTemp.SetBinding(StepSlider<double>.ValueProperty, new Binding { Source = ComProtocolConfig.Instance, Path = nameof(ComProtocolConfig.HysteresisTemperature) });
            // Unlike GetPiStack, there is no Children.Add after this call; the slider is handed to
            // the helper together with the stack.
            ViewHelper.AddRightLeftLabelsForSliderAndSlider(hystTopStack, SharedStrings.Hystersis, hystTemp, "{0:F1}°");

            //Hystersis minimal start time
            StepSlider<double> hystMinTime = new StepSlider<double>
            {
                Step = 1,
                Style = SharedVisualConstants.GetStepSliderTime<double>(),
                TouchEndedCommand = minMinutesNumberHystCommand,
                MinValue = 1,
                MaxValue = 5
            };
            // Range 1 to 5 with step 1 allows five whole-minute values.
            hystMinTime.SetBinding(StepSlider<double>.ValueProperty, new Binding { Source = ComProtocolConfig.Instance, Path = nameof(ComProtocolConfig.MinMinutesNumberHysteresis) });
            ViewHelper.AddRightLeftLabelsForSliderAndSlider(hystTopStack, SharedStrings.MinStartTime, hystMinTime, "{0} min");
            return hystTopStack;
        }

        /// <summary>
        /// Returns a horizontal row with a caption and a button that runs the caller's navigation
        /// command. When isButtonEnabledBinding is null, the button's enabled state is left to the
        /// command.
        /// </summary>
        public static StackLayout GetWifiEtherStack(Command goToWifiSettingsPageCommand, Binding isButtonEnabledBinding)
        {
            StackLayout topStack = new StackLayout { Orientation = StackOrientation.Horizontal };
            Label label = new Label { Style = SharedVisualConstants.LabelWhiteStyle, Text = SharedStrings.WifiSettings };
            WrapButton button = new WrapButton
            {
                Style = SharedVisualConstants.ButtonStyle,
                Text = SharedStrings.Show,
                TextColor = Color.White,
                Command = goToWifiSettingsPageCommand,
            };
            if (isButtonEnabledBinding != null)
            {
                button.SetBinding(Button.IsEnabledProperty, isButtonEnabledBinding);
            }
            topStack.Children.Add(label);
            topStack.Children.Add(button);
            return topStack;
        }

        /// <summary>
        /// Returns the holiday settings block: a desired temperature slider with its caption, then
        /// start and end date-time pickers. The same holidayDateTimePickedCommand instance is
        /// passed to both pickers.
        /// </summary>
        public static StackLayout GetHolidayStack(Command timeLabelHolidayStartPressedCommand, Command timeLabelHolidayEndPressedCommand, Command holidayDateTimePickedCommand, Command holidayTempChangedCommand)
        {
            // Padded, translucent outer container; the controls themselves go in the inner
            // topStack.
            StackLayout outerStack = new StackLayout
            {
                BackgroundColor = SharedVisualConstants.MostTransparentColor,
                Padding = 10
            };
            StackLayout topStack = new StackLayout();

            StepSlider<double> desiredTemp = new StepSlider<double>
            {
                Style = SharedVisualConstants.GetStepSliderWithTempStepStyle<double>(),
                TouchEndedCommand = holidayTempChangedCommand,
            };
            // The slider's maximum and minimum follow the configured TempRangeMax and
            // TempRangeMin, so changing the range elsewhere changes this slider's limits.
            desiredTemp.SetBinding(StepSlider<double>.MaxValueProperty, new Binding { Source = ComProtocolConfig.Instance, Path = nameof(ComProtocolConfig.TempRangeMax) });
            desiredTemp.SetBinding(StepSlider<double>.MinValueProperty, new Binding { Source = ComProtocolConfig.Instance, Path = nameof(ComProtocolConfig.TempRangeMin) });
            desiredTemp.SetBinding(StepSlider<double>.ValueProperty, new Binding { Source = ComProtocolConfig.Instance, Path = nameof(ComProtocolConfig.HolidayDesiredTemp) });
            RightAndLeftLabels tempLabels = new RightAndLeftLabels
            {
                LabelsStyle = SharedVisualConstants.LabelWhiteStyle,
                LeftLabelText = SharedStrings.Temperature
            };
            // The caption's right label is bound to the slider's ShownValue by string path, not to
            // the config, so it follows the value the slider shows; 21.5 appears as "21.5°".
            tempLabels.SetBinding(RightAndLeftLabels.RightLabelTextProperty, new Binding { Source = desiredTemp, Path = "ShownValue", StringFormat = "{0:F1}°" });
            topStack.Children.Add(tempLabels);
            topStack.Children.Add(desiredTemp);

            // The time-of-day text uses a TimeSpan custom format in which the colon must be
            // escaped; 7 hours 5 minutes appears as "07:05".
            StackLayout holidayStartStack = DateTimePickerGenerator.GetDateTimePicker(SharedStrings.HolidayStart, timeLabelHolidayStartPressedCommand, new Binding { Source = ComProtocolConfig.Instance, Path = nameof(ComProtocolConfig.HolidayStartAtDateTime) }, holidayDateTimePickedCommand,
                minDateTimeBinding: new Binding { Source = ComProtocolConfig.Instance, Path = nameof(ComProtocolConfig.HolidayUntilDateTime) }, timeSpanBinding: new Binding { Source = ComProtocolConfig.Instance, Path = nameof(ComProtocolConfig.HolidayStartTimeSpan), StringFormat = "{0:hh\\:mm}" }, timePickerStartTime: new DateTime(2018, 5, 5));
            topStack.Children.Add(holidayStartStack);

            // The end picker uses its own Until date and time-span properties but shares the pick
            // command with the start picker.
            StackLayout holidayEndStack = DateTimePickerGenerator.GetDateTimePicker(SharedStrings.HolidayUntil, timeLabelHolidayEndPressedCommand, new Binding { Source = ComProtocolConfig.Instance, Path = nameof(ComProtocolConfig.HolidayUntilDateTime) }, holidayDateTimePickedCommand,
                maxDateTimeBinding: new Binding { Source = ComProtocolConfig.Instance, Path = nameof(ComProtocolConfig.HolidayStartAtDateTime) }, timeSpanBinding: new Binding { Source = ComProtocolConfig.Instance, Path = nameof(ComProtocolConfig.HolidayUnitilTimeSpan), StringFormat = "{0:hh\\:mm}" });
            topStack.Children.Add(holidayEndStack);

            outerStack.Children.Add(topStack);

            return outerStack;
        }

        /// <summary>
        /// Appends the temperature range slider to topStack and returns nothing. All bindings point
        /// at ComProtocolConfig.Instance, and padding is passed through to the helper unchanged.
        /// </summary>
        public static void AddMinMaxRangeSlider(StackLayout topStack, Command maxTouchEndedCommand, Command minTouchEndedCommand, Thickness padding)
        {
            // The total minimum and maximum, the high edge of the low handle and the low edge of
            // the high handle come from the config. The row is visible only while
            // Pt59EarlyStartMode is anything other than ConstUT, and the caption shows
            // TempRangeMin on the left and TempRangeMax on the right.
            ViewHelper.AddRangeSlider(topStack,
                 new Binding { Source = ComProtocolConfig.Instance, Path = nameof(ComProtocolConfig.TempRangeTotalMin) },
                 new Binding { Source = ComProtocolConfig.Instance, Path = nameof(ComProtocolConfig.TempRangeTotalMax) },
                 new Binding { Source = ComProtocolConfig.Instance, Path = nameof(ComProtocolConfig.TempRangeMaxLow) },
                 new Binding { Source = ComProtocolConfig.Instance, Path = nameof(ComProtocolConfig.TempRangeMinHigh) },
                 maxTouchEndedCommand, minTouchEndedCommand, 0.5,
                 isVisibleBinding: ViewHelper.GetBinding(ComProtocolConfig.Instance, nameof(ComProtocolConfig.Pt59EarlyStartMode), new FunctionsConverter<Pt59PzMode, bool>
                 {
                     ConvertValueFunc = (mode) => mode != Pt59PzMode.ConstUT,
                 }),
                 labelsText: SharedStrings.TempRange,
                 rightLabelBinding: new Binding { Source = ComProtocolConfig.Instance, Path = nameof(ComProtocolConfig.TempRangeMax) }, leftLabelBinding: new Binding { Source = ComProtocolConfig.Instance, Path = nameof(ComProtocolConfig.TempRangeMin) }, padding: padding, bottomControlLabelWidthRequest: 8);
        }

        /// <summary>
        /// Appends a regulation block to topStack: a caption, the mode selector, the hysteresis
        /// settings and the PI settings. Both settings stacks are always built; which one shows
        /// depends on their own visibility bindings. isVisibleBinding controls the whole block and
        /// isHysteresisVisibleBinding only the hysteresis part.
        /// </summary>
        public static void AddRegulationStack(StackLayout topStack, bool shouldAddPid, Command regulationTypeChangedCommand, Command hysteresisTempTouchEndedCommand, Command minMinutesNumberHystCommand,
            Command piIntervalLengthTouchEndedCommand, Command minMinutesNumberPiCommand, Command piBandwidthChangedCommand, Binding isVisibleBinding = null, Binding isHysteresisVisibleBinding = null)
        {
            StackLayout stack = new StackLayout { Padding = 10, BackgroundColor = SharedVisualConstants.MostTransparentColor };
            Label regulationTypeLab = new Label { Text = SharedStrings.RegulationType, Style = SharedVisualConstants.LabelWhiteStyle };
            stack.Children.Add(regulationTypeLab);
            // Left selects hysteresis and right selects PI; state changes go out through
            // regulationTypeChangedCommand.
            RadialItemsSelector regulationSwitcher = new RadialItemsSelector
            {
                Style = SharedVisualConstants.RadialItemsSelectorStyle,
                StateChangedCommand = regulationTypeChangedCommand,
                LeftText = SharedStrings.Hystersis,
                RightText = SharedStrings.PiShortcut
            };
            if (shouldAddPid)
            {
                // Without shouldAddPid there is no centre text and no binding to IsPidSelected, so
                // the selector offers only the two sides.
                regulationSwitcher.CenterText = SharedStrings.PidShortcut;
                regulationSwitcher.SetBinding(RadialItemsSelector.IsCenterSelectedProperty, new Binding { Source = ComProtocolConfig.Instance, Path = nameof(ComProtocolConfig.IsPidSelected) });
            }
            regulationSwitcher.SetBinding(RadialItemsSelector.IsLeftSelectedProperty, new Binding { Source = ComProtocolConfig.Instance, Path = nameof(ComProtocolConfig.IsHysteresisSelected) });
            regulationSwitcher.SetBinding(RadialItemsSelector.IsRightSelectedProperty, new Binding { Source = ComProtocolConfig.Instance, Path = nameof(ComProtocolConfig.IsPiSelected) });

            stack.Children.Add(regulationSwitcher);
            // With a null isHysteresisVisibleBinding the hysteresis stack stays visible whatever
            // mode is selected, while the PI stack always follows IsPiSelected.
            StackLayout hystTopStack = GetHystStack(hysteresisTempTouchEndedCommand, minMinutesNumberHystCommand, isHysteresisVisibleBinding);
            stack.Children.Add(hystTopStack);
            StackLayout piTopStack = GetPiStack(piIntervalLengthTouchEndedCommand, minMinutesNumberPiCommand, piBandwidthChangedCommand);
            stack.Children.Add(piTopStack);
            // Applied after the children are added; with null the block keeps its default
            // visibility.
            if (isVisibleBinding != null)
            {
                stack.SetBinding(VisualElement.IsVisibleProperty, isVisibleBinding);
            }
            // The finished block is added at the end of the caller's stack, so call order decides
            // the position on the page.
            topStack.Children.Add(stack);
        }

        /// <summary>
        /// Returns the keyboard lock block: an on/off switch and a PIN entry, both bound to the
        /// config singleton and shown only while ViewHelper's service-mode binding is true.
        /// </summary>
        public static StackLayout GetLockKeyBoardStack(Command keyboardLockPinChangedCommand)
        {
            StackLayout topStack = new StackLayout
            {
                Padding = SharedVisualConstants.PaddingForTransparent,
                BackgroundColor = SharedVisualConstants.MostTransparentColor
            };
            topStack.SetBinding(VisualElement.IsVisibleProperty, ViewHelper.GetIsInServiceModeBinding());
            // The switch uses the static SettingsViewCommands.KeyLockedChangedCommand rather than
            // a command parameter; only the PIN entry uses the caller's
            // keyboardLockPinChangedCommand.
            ViewHelper.AddSingleSwitchAndLabel(topStack, SharedStrings.KeybouardLock, ViewHelper.GetBinding(ComProtocolConfig.Instance, nameof(ComProtocolConfig.IsKeyboardLocked)), SettingsViewCommands.KeyLockedChangedCommand);
            ViewHelper.AddLabelAndEntry(topStack, SharedStrings.KeybouardLockKey, ViewHelper.GetBinding(ComProtocolConfig.Instance, nameof(ComProtocolConfig.KeyboardLockKey)), null, 4, true, keyboardLockPinChangedCommand);
            return topStack;
        }

        /// <summary>
        /// Appends a switch bound to IsAutoSummerTimeChageActive to topStack; toggling it queues a
        /// message for sending.
        /// </summary>
        public static void AddIsAutoSummerTimeChageView(StackLayout topStack)
        {
            ViewHelper.AddSingleSwitchAndLabel(topStack, SharedStrings.IsAutoSummerTimeChange, ViewHelper.GetBinding(ComProtocolConfig.Instance, nameof(ComProtocolConfig.IsAutoSummerTimeChageActive)),
                 new Command(() =>
                 {
                     SharedProjectQuamemex.DataSenders.MessagesWaitingToBeSendManager.GetInstance().AddMessage(new NewComProtocol.Messages.ConstantMessages.SendingData.SendIsAutoSummerTimeChangeMessage(), true);
                 }));
        }
    }
}
