/*
 * Builds a scrollable settings screen in code once the XAML has loaded, appending controls to
 * TopStack in a fixed top-to-bottom order. Each control shows its current value through a binding
 * to a shared singleton config, ComProtocolConfig or Pt41SharedConfig. It reports user edits
 * through a command on the view model taken from BindingContext. Most controls below the first few
 * take a visibility binding from ViewHelper.GetIsInServiceModeBinding. The view model must already
 * be the BindingContext when InitializeComponent returns, because every command is read from it
 * during construction.
 */
using Pt41Mqtt.ViewModels;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.SharedConstants;
using SharedProjectQuamemex.SkiasVisuals;
using SharedProjectQuamemex.SkiasVisuals.SharedProjectQuamemex.SkiasVisuals;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static SharedProjectQuamemex.VisualElementsNoSkiaEfModels.ViewGenerators.SettingsPageViewsGenerator;
using SharedProjectQuamemex.Data;
using Pt41Shared;

namespace Pt41Mqtt.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ConstSettingsView : ScrollView
	{
        /// <summary>
        /// Set once in the constructor and read afterwards for every command wired to a control,
        /// including by GetResetOperationTimeButton.
        /// </summary>
        ConstSettingsViewModel _viewModel;

        public ConstSettingsView ()
		{
			InitializeComponent ();

            // Must follow InitializeComponent, which sets BindingContext. If it is null, the first
            // command access below throws. If it holds another type, this cast throws.
            _viewModel = (ConstSettingsViewModel)BindingContext;
            var header = ViewHelper.GetDetailHeaderLabelLayout(
                imageSourceBinding: new Binding { Source = SharedVisualConstants.SetConstsImageSource },
                labelText: SharedStrings.SettingsHeader,
                hasBottomPadding: true
            );
            TopStack.Children.Add(header);

            // Two-sided selector whose left side is normal mode and right side is summer mode. Its
            // left-selected state is bound to IsNormalNotSummerMode, so true shows normal mode
            // selected. User changes go through the view model command.
            var radioSwitchStack = new RadialItemsSelector
            {
                Style = SharedVisualConstants.RadialItemsSelectorStyle,
                LeftText = SharedStrings.NormalMode,
                RightText = SharedStrings.SummerMode,
                StateChangedCommand = _viewModel.IsNormalModelSelectedChangedCommand 
            };
            radioSwitchStack.SetBinding(
                targetProperty: RadialItemsSelector.IsLeftSelectedProperty, 
                binding: new Binding { Source = ComProtocolConfig.Instance, Path = nameof(ComProtocolConfig.IsNormalNotSummerMode) } 
            );

            TopStack.Children.Add(radioSwitchStack);

            // Keeping temperature ranges from 3 to 39 in 0.5 steps, and its value is bound to
            // Pt41SharedConfig.KeepingTemp.
            var keepingTempSlider = new StepSlider<double> 
            { 
                Style = SharedVisualConstants.GetStepSliderTempStyle<double>(),
                Step = 0.5,
                TouchEndedCommand = _viewModel.KeepingTempTouchEndedCommand,
                MinValue = 3,
                MaxValue = 39
            };
            keepingTempSlider.SetBinding(
                targetProperty: StepSlider<double>.ValueProperty, 
                binding: new Binding { Source = Pt41SharedConfig.Instance, Path = nameof(Pt41SharedConfig.Instance.KeepingTemp)}
            );
            // The value label uses "{0:F1}°", so a value of 21.5 shows as "21.5°".
            ViewHelper.AddRightLeftLabelsForSliderAndSlider(TopStack, Pt41SharedStrings.Downturn, keepingTempSlider, formatString: "{0:F1}°");

            // The max-temperature command is passed before the min-temperature command, and the
            // range slider gets a zero margin.
            AddMinMaxRangeSlider(TopStack, _viewModel.MaxTempTouchEndedCommand, _viewModel.MinTempTouchEndedCommand, new Thickness(0));
            // The whole regulation block takes the service-mode visibility binding. Its hysteresis
            // part is also bound to IsHysteresisSelected, and the regulation-type command switches
            // between the hysteresis and PI settings.
            AddRegulationStack(TopStack, false, 
                regulationTypeChangedCommand: _viewModel.IsHysteresisSelectedChangedCommand,
                hysteresisTempTouchEndedCommand: _viewModel.HystersisTempTouchEndedCommand,
                minMinutesNumberHystCommand: _viewModel.MinMinutesNumberHystTouchEndedCommand,
                piIntervalLengthTouchEndedCommand: _viewModel.PiIntervalLengthTouchEndedCommand,
                minMinutesNumberPiCommand: _viewModel.MinMinutesNumberPiTouchEndedCommand,
                piBandwidthChangedCommand: _viewModel.PiBandwidthTouchEndedCommand,
                isVisibleBinding: ViewHelper.GetIsInServiceModeBinding(),
                isHysteresisVisibleBinding: new Binding { Source = ComProtocolConfig.Instance, Path = nameof(ComProtocolConfig.IsHysteresisSelected) }
             );

            // Correction runs from -5 to 5 in 0.1 steps and is bound to
            // ComProtocolConfig.TempCorrection. A value of -1.3 displays as "-1.3°".
            var tempCorrectionStepSlider= new StepSlider<double>
            {
                Style = SharedVisualConstants.GetStepSliderTempStyle<double>(),
                Step = 0.1,
                MinValue = -5,
                MaxValue = 5,
                TouchEndedCommand = _viewModel.TempCorrectionTouchEndedCommand
            };
            tempCorrectionStepSlider.SetBinding(VisualElement.IsVisibleProperty, ViewHelper.GetIsInServiceModeBinding());
            tempCorrectionStepSlider.SetBinding(
                targetProperty: StepSlider<double>.ValueProperty, 
                binding: new Binding { Source = ComProtocolConfig.Instance, Path = nameof(ComProtocolConfig.TempCorrection) }
            );
            ViewHelper.AddRightLeftLabelsForSliderAndSlider(TopStack, SharedStrings.TempCorrection, tempCorrectionStepSlider,
                "{0:F1}°", ViewHelper.GetIsInServiceModeBinding()
            );

            // Boiler valve hysteresis runs from 0 to 5 in 0.5 steps.
            var hysteresisValvaBoilerStepSlider = new StepSlider<double>
            {
                Style = SharedVisualConstants.GetStepSliderTempStyle<double>(),
                Step = 0.5,
                MinValue = 0,
                MaxValue = 5,
                TouchEndedCommand = _viewModel.HysteresisValvaBoilerTouchEndedCommand
            };
            hysteresisValvaBoilerStepSlider.SetBinding(VisualElement.IsVisibleProperty, ViewHelper.GetIsInServiceModeBinding());
            hysteresisValvaBoilerStepSlider.SetBinding(StepSlider<double>.ValueProperty, new Binding { Source = Pt41SharedConfig.Instance, Path = nameof(Pt41SharedConfig.Instance.HysteresisValveBoiler)});
            // "{0} min" has no numeric format, so 2 shows "2 min" and 2.5 shows "2.5 min".
            ViewHelper.AddRightLeftLabelsForSliderAndSlider(TopStack, Pt41SharedStrings.HystersisValveBoiler, hysteresisValvaBoilerStepSlider, "{0} min", ViewHelper.GetIsInServiceModeBinding());

            // isVisibleBinding here receives the GetIsInServiceModeBinding method itself, not a
            // Binding it has returned as in the other calls.
            ViewHelper.AddSingleSwitchAndLabel(TopStack,
                labelText: Pt41SharedStrings.ClipAccordingCurrentUnit,
                isSwitchToggledBinding: ViewHelper.GetBinding(Pt41SharedConfig.Instance, nameof(Pt41SharedConfig.IsClipAccordingCurrentActive)),
                command: _viewModel.IsClipAccordingCurrentChangedCommand,
                isVisibleBinding: ViewHelper.GetIsInServiceModeBinding
            );

            // The operation-time reset button is added before the factory reset row.
            TopStack.Children.Add(GetResetOperationTimeButton());

            // This row's visibility binds straight to ComProtocolConfig.IsInServiceMode instead of
            // using the ViewHelper binding.
            ViewHelper.AddLabelAndButton(
                TopStack,
                labelText: SharedStrings.FactoryResetButtonText,
                buttonText: SharedStrings.Execute,
                buttonCommand: _viewModel.FactoryResetWithoutWiFiModuleCommand,
                isVisibleBinding: new Binding { Source = ComProtocolConfig.Instance, Path = nameof(ComProtocolConfig.IsInServiceMode) }
            );

        }

        /// <summary>
        /// Builds the operation-time reset button with the blue style, binds its visibility to
        /// service mode and sets the view model's reset command. It depends on _viewModel already
        /// being assigned.
        /// </summary>
        Button GetResetOperationTimeButton()
        {
            var leaveApButton = new Button
            {
                Text = Pt41SharedStrings.ResetOperationTime,
                Style = SharedVisualConstants.BlueButtonStyle
            };
            leaveApButton.SetBinding(VisualElement.IsVisibleProperty, ViewHelper.GetIsInServiceModeBinding());
            leaveApButton.Command = _viewModel.ResetOperationTimeCommand;
            return leaveApButton;
        }
    }
}
