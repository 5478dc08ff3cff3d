/*
 * Builds the constant-settings screen in code: a fixed header and a scrolling stack of setting
 * controls made by the shared view helpers. Each control binds its value to the singleton config
 * objects (ComProtocolConfig.Instance, Pt32Config.Instance, Pt32SpecificData) and reports edits
 * through a command on the view model. Which groups are visible depends on the selected device
 * type, the heating mode and service mode; for example, the summer-mode switch inverts
 * IsNormalNotSummerMode and appears only for Pt32Wifi devices. The view model is read from the
 * BindingContext that XAML sets, so everything after InitializeComponent relies on that context.
 */
using Pt32WifiMqtt.Data;
using Pt32WifiMqtt.ViewModels;
using SharedHelpers;
using SharedProjectQuamemex;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.SharedConstants;
using SharedProjectQuamemex.SkiasVisuals.SharedProjectQuamemex.SkiasVisuals;
using SharedProjectQuamemex.ValueConverters;
using SharedProjectQuamemex.VisualElementsNoSkiaEfModels;
using SharedProjectQuamemex.VisualElementsNoSkiaEfModels.ViewGenerators;
using WebModels;
using WebModels.Enums;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static SharedProjectQuamemex.Data.Pt59PZModeHelper;

namespace Pt32WifiMqtt.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConstSettingsView : Grid
	{
        /// <summary>
        /// Taken from BindingContext rather than created here, so the XAML must supply a
        /// ConstSettingsViewModel; a null context leaves this null and the first command lookup
        /// throws, and any other type makes the cast throw.
        /// </summary>
        readonly ConstSettingsViewModel _viewModel;

        /// <summary>
        /// Builds a new Binding on each read, so every target that uses it gets its own instance
        /// rather than sharing one Binding object.
        /// </summary>
        Binding GetIsPt59AutoNormalSummerModeBinding
        {
            get
            {
                // The converter yields true only for pt59HomogenousHeating: choosing that mode
                // shows both average-temperature sliders and their labels, and any other mode
                // hides them.
                return ViewHelper.GetBinding(ComProtocolConfig.Instance, nameof(ComProtocolConfig.Instance.Pt59EarlyStartMode), new FunctionsConverter<Pt59PzMode, bool> { ConvertValueFunc = mode => mode == Pt59PzMode.pt59HomogenousHeating });

            }
        }


        /// <summary>
        /// The whole screen is assembled once, here; controls are not rebuilt later when the device
        /// or modes change, and bindings alone toggle what is shown.
        /// </summary>
        public ConstSettingsView ()
		{
			// Must run first: it loads the XAML, and the cast on the next line depends on the
			// context that load provides.
			InitializeComponent ();
            _viewModel = (ConstSettingsViewModel)BindingContext;


            // The header sits outside the ScrollView, so it stays fixed while the settings below
            // it scroll.
            var mainStack = new StackLayout();
            var generalLabel = ViewHelper.GetDetailHeaderLabelLayout(new Binding() { Source = SharedVisualConstants.SetConstsImageSource }, SharedStrings.SettingsHeader, true);
            generalLabel.Padding = SharedVisualConstants.PaddingInScroll;

            // All setting groups are added to this stack, and Spacing 10 separates each of them.
            var contnetStack = new StackLayout() { Spacing = 10 };
            contnetStack.Padding = SharedVisualConstants.PaddingInScroll;


            var contentScrollView = new ScrollView() { Content = contnetStack };


            mainStack.Children.Add(generalLabel);
            mainStack.Children.Add(contentScrollView);
            // The Grid itself gets one child, mainStack, which holds the header and the scrolling
            // area.
            Children.Add(mainStack);



            SettingsPageViewsGenerator.AddMinMaxRangeSlider(contnetStack, _viewModel.MaxValueChangedCommand, _viewModel.MinValueChangedCommand, new Thickness(0));
            // The IsHysteresisSelected binding is passed with separate command sets for hysteresis
            // and PI, so the helper can show whichever regulation type is active.
            SettingsPageViewsGenerator.AddRegulationStack(contnetStack, true, _viewModel.RegulationTypeChangedCommand, _viewModel.HysteresisTempTouchEndedCommand, _viewModel.MinMinutesNumberHystCommand, _viewModel.PiIntervalLengthTouchEndedCommand, _viewModel.MinMinutesNumberPiCommand, _viewModel.PiBandwidthChangedCommand, ViewHelper.GetBinding(Pt32SpecificData.GetInstance().Pt32AppWidthDataNotGen, "IsRegualationSelectorVisible"), ViewHelper.GetBinding(ComProtocolConfig.Instance, nameof(ComProtocolConfig.Instance.IsHysteresisSelected)));

            // The visibility predicate is passed as a factory, so the helper receives a fresh
            // Binding. The early-start switch is hidden for Pt59AvThermostat devices (the type that
            // the averaged-temperature and service-worker messages name).
            ViewHelper.AddSingleSwitchAndLabel(contnetStack, SharedStrings.EarlyStart, ViewHelper.GetBinding(ComProtocolConfig.Instance, nameof(ComProtocolConfig.Instance.IsEarlyStartSelected)), _viewModel.IsEarlyModeSelctedChagnedCommand, SharedVisualConstants.PagesPaddingUpDown, () =>
                    ViewHelper.GetBinding(Pt32SpecificData.GetInstance().Pt32AppWidthDataNotGen.SelectedDevice, "DeviceType", new FunctionsConverter<DeviceType, bool> { ConvertValueFunc = type => type != DeviceType.Pt59AvThermostat }));

            // Unlike the early-start switch, no visibility factory is passed here.
            ViewHelper.AddSingleSwitchAndLabel(contnetStack, SharedStrings.OddEvenMode, ViewHelper.GetBinding(ComProtocolConfig.Instance, nameof(ComProtocolConfig.Instance.IsEvenOddModeSelected)), _viewModel.IsOddEvenModelActiveChangedCommand, SharedVisualConstants.PagesPaddingDown);

            //Regulation function
            ViewHelper.AddLableAndRadialSelector(contnetStack, SharedStrings.RegulationFunction, SharedStrings.Cooling, SharedStrings.Heating, ViewHelper.GetBinding(ComProtocolConfig.Instance, nameof(ComProtocolConfig.Instance.IsClimaModeSelected)), _viewModel.IsClimaModeChangedCommand, true, () =>
            ViewHelper.GetBinding(Pt32SpecificData.GetInstance().Pt32AppWidthDataNotGen, "IsHeatingCoolingSwitchVisible"));

            //Temp correction
            var tempCorrectionSlider = new StepSlider<double>
            {
                Style = SharedVisualConstants.GetStepSliderTempStyle<double>(),
                Step = 0.1,
                MinValue = -5,
                MaxValue = 5,
                TouchEndedCommand = _viewModel.TempCorrectionChangedCommand
            };
            // The slider steps by 0.1 between -5 and 5, and its value is shown with "{0:F1}°", so
            // a correction of -0.3 reads "-0.3°".
            ViewHelper.AddRightLeftLabelsForSliderAndSlider(contnetStack, SharedStrings.TempCorrection, tempCorrectionSlider, "{0:F1}°", ViewHelper.GetBinding(Pt32SpecificData.GetInstance().Pt32AppWidthDataNotGen, "IsTempCorrectionVisible"));

            // picker and stepper
            var stepSliderStack = new StackLayout();
            // Shown only for Pt59AvThermostat devices; the early-start switch above and the keypad lock
            // below use the inverse test, so each device type gets exactly one of these groups.
            stepSliderStack.SetBinding(IsVisibleProperty, ViewHelper.GetBinding(Pt32SpecificData.GetInstance().Pt32AppWidthDataNotGen.SelectedDevice, "DeviceType", new FunctionsConverter<DeviceType, bool> { ConvertValueFunc = type => type == DeviceType.Pt59AvThermostat }));

            // The value binding is attached after the slider is placed in the stack; only
            // touch-end sends the new correction through TempCorrectionChangedCommand.
            tempCorrectionSlider.SetBinding(StepSlider<double>.ValueProperty, ViewHelper.GetBinding(ComProtocolConfig.Instance, nameof(ComProtocolConfig.Instance.TempCorrection)));

            // Heating threshold in 0.5 steps: the lower limit is fixed at 4, and the upper limit
            // comes from AverageTempForHeatingAutoSummerMax.
            var averageTempForHeatingSlider = new StepSlider<double>
            {
                Style = SharedVisualConstants.GetStepSliderTempStyle<double>(),
                Step = 0.5,
                TouchEndedCommand = _viewModel.AverageTempForHeatingChangedCommand
            };
            // Called a second time below for the labels, the getter gives the helper its own
            // Binding instead of this one.
            averageTempForHeatingSlider.SetBinding(IsVisibleProperty, GetIsPt59AutoNormalSummerModeBinding);
            averageTempForHeatingSlider.SetBinding(StepSlider<double>.MaxValueProperty, new Binding { Source = Pt32Config.Instance, Path = nameof(Pt32Config.AverageTempForHeatingAutoSummerMax) });
            averageTempForHeatingSlider.SetBinding(StepSlider<double>.ValueProperty, new Binding { Source = Pt32Config.Instance, Path = nameof(Pt32Config.AverageTempForHeatingPt59AutoSummerMode) });
            // With Pt32Config bound to 20, a touch that ends at 4 is the lowest value the slider
            // accepts.
            averageTempForHeatingSlider.MinValue = 4;
            ViewHelper.AddRightLeftLabelsForSliderAndSlider(stepSliderStack, Pt32WifiStrings.AverageTempForHeatingModePT59, averageTempForHeatingSlider
                , "{0:F1}°", GetIsPt59AutoNormalSummerModeBinding);

            // Mirrors the heating slider with the bounds swapped: the upper limit is fixed at 22
            // and the lower one is bound to AverageTempForSummerMin.
            var averageTempForSummerSlider = new StepSlider<double>
            {
                Style = SharedVisualConstants.GetStepSliderTempStyle<double>(),
                TouchEndedCommand = _viewModel.AverageTempForSummerModeChangedCommand,
                Step = 0.5
            };
            averageTempForSummerSlider.SetBinding(IsVisibleProperty, GetIsPt59AutoNormalSummerModeBinding);
            averageTempForSummerSlider.MaxValue = 22;
            averageTempForSummerSlider.SetBinding(StepSlider<double>.ValueProperty, new Binding { Source = Pt32Config.Instance, Path = nameof(Pt32Config.AverageTempForSummerPt59) });
            averageTempForSummerSlider.SetBinding(StepSlider<double>.MinValueProperty, new Binding { Source = Pt32Config.Instance, Path = nameof(Pt32Config.AverageTempForSummerMin) });
            ViewHelper.AddRightLeftLabelsForSliderAndSlider(stepSliderStack, Pt32WifiStrings.AverageTempForSummerModePT59, averageTempForSummerSlider, "{0:F1}°", GetIsPt59AutoNormalSummerModeBinding);

            // The picker goes through PzModeHelper's converter, and the helper is also passed as
            // the item source; a pick that stores pt59HomogenousHeating makes the two sliders
            // above visible.
            ViewHelper.AddLabelAndPicker(stepSliderStack, Pt32WifiStrings.PT59HeatingMode, ViewHelper.GetBinding(ComProtocolConfig.Instance, nameof(ComProtocolConfig.Instance.Pt59EarlyStartMode), _viewModel.PzModeHelper.GetConverter()), _viewModel.PzModeHelper);

            // service worker
            var serviceWorkerStack = new StackLayout();
            // Both contact entries bind directly to Pt32Config and each sends its own change
            // command.
            ViewHelper.AddLabelAndEntry(serviceWorkerStack, Pt32WifiStrings.ServiceWorkerName, ViewHelper.GetBinding(Pt32Config.Instance, nameof(Pt32Config.ServiceWorkerName)), null, 10, false, _viewModel.ServiceWorkerNameChangedCommand, true);
            ViewHelper.AddLabelAndEntry(serviceWorkerStack, Pt32WifiStrings.ServiceWorkerPhoneNumber, ViewHelper.GetBinding(Pt32Config.Instance, nameof(Pt32Config.ServiceWorkerPhoneNumber)), null, 12, true, _viewModel.ServiceWorkerPhoneNumberChangedCommand, false);
            // The service contact entries sit inside stepSliderStack, so they share its
            // Pt59AvThermostat-only visibility.
            stepSliderStack.Children.Add(serviceWorkerStack);

            // Placed after the temperature-correction row, so the Pt59 group appears below it.
            contnetStack.Children.Add(stepSliderStack);

            // Boiler Maintnancy
            var maintanceDatePicker = DateTimePickerGenerator.GetDateTimePicker(SharedStrings.BoilerMaintenance
                , maxDateArgsCommand: null
                , localBinding: ViewHelper.GetBinding(ComProtocolConfig.Instance, nameof(ComProtocolConfig.Instance.MaintenanceDate)), command: _viewModel.BoilerMaintenacePickedCommand
                , maxDateBinding: new Binding { Source = _viewModel.CurrentApp.AppWidthDataBaseNotGeneric, Path = nameof(_viewModel.CurrentApp.AppWidthDataBaseNotGeneric.CurrentDateTimeBindable) }, secondaryBinding: null, defaultDateBinding: null);
            // The maximum-date argument is bound to the app's CurrentDateTimeBindable, and a
            // picked date goes out through BoilerMaintenacePickedCommand; the padding is applied
            // once the generator returns.
            maintanceDatePicker.Padding = SharedVisualConstants.PagesPaddingUpDown;
            contnetStack.Children.Add(maintanceDatePicker);

            // The shared generator adds its own summer-time view; nothing from this view model is
            // passed to it.
            SharedProjectQuamemex.VisualElementsNoSkiaEfModels.ViewGenerators.SettingsPageViewsGenerator.AddIsAutoSummerTimeChageView(contnetStack);

            // The ContentView wrapper lets one visibility binding hide the whole keypad-lock
            // group, which the generator builds as a single layout.
            var keyboardLockStack = new ContentView();
            // The keypad lock is hidden for Pt59AvThermostat devices, like the early-start switch.
            keyboardLockStack.SetBinding(IsVisibleProperty, ViewHelper.GetBinding(Pt32SpecificData.GetInstance().Pt32AppWidthDataNotGen.SelectedDevice, "DeviceType", new FunctionsConverter<DeviceType, bool> { ConvertValueFunc = type => type != DeviceType.Pt59AvThermostat }));

            // The generated group reports the entered PIN through KeyboardLockPinChangedCommand.
            var keyboardLockInnerStack = SettingsPageViewsGenerator.GetLockKeyBoardStack(_viewModel.KeyboardLockPinChangedCommand);
            keyboardLockStack.Content = keyboardLockInnerStack;

            contnetStack.Children.Add(keyboardLockStack);

            // summer mode
            ViewHelper.AddSingleSwitchAndLabel(contnetStack, SharedStrings.SummerMode, ViewHelper.GetBinding(ComProtocolConfig.Instance, nameof(ComProtocolConfig.Instance.IsNormalNotSummerMode), SharedConverters.BoolInverseConverter), _viewModel.SendSummerModeCommand, SharedVisualConstants.PagesPaddingUpDown, () =>
                    ViewHelper.GetBinding(_viewModel.CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice, "DeviceType", new FunctionsConverter<DeviceType, bool> { ConvertValueFunc = deviceType => deviceType == DeviceType.Pt32Wifi }));

            //factory Reset
            var factoryResetButton = new WrapButton { Text = SharedStrings.FactoryResetButtonText, Style = SharedVisualConstants.ButtonStyle, Command = _viewModel.FactoryResetCommand };
            // Visible only while the service-mode binding is true; otherwise the reset command
            // cannot be reached from this screen.
            factoryResetButton.SetBinding(IsVisibleProperty, ViewHelper.GetIsInServiceModeBinding());
            // Added last, so the reset button sits at the bottom of the scrolling content.
            contnetStack.Children.Add(factoryResetButton);
        }
    }
}
