/*
 * Builds the settings scroll view from its XAML, takes the view model from the XAML-set binding
 * context, and appends a code-built stack of service-mode buttons. The whole stack follows the
 * device connection state, and inside it the two buttons take turns according to service mode.
 */
using System;
using Xamarin.Forms;
using SharedProjectQuamemex;
using LocalizationManager = SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.SharedConstants;
using SharedProjectQuamemex.ValueConverters;
using SharedProjectQuamemex.Helpers;
using Pt41Mqtt.ViewModels;

namespace Pt41Mqtt.Views
{
	public partial class SettingsView : ScrollView
    {
        SettingsViewModel _viewModel;

		public SettingsView ()
		{
			InitializeComponent ();

            // Must come after InitializeComponent, which sets the context; a context of another
            // type makes this cast throw.
            _viewModel = (SettingsViewModel)BindingContext;

            // Runs after _viewModel is assigned, because the buttons read its commands.
            StackLayout servicePasswordStack = GetServicePasswordStack();
            TopStack.Children.Add(servicePasswordStack);
        }

        /// <summary>
        /// Each read returns a new converter that maps a string to true only when it equals the
        /// Desktop idiom's name, so "Phone" gives false.
        /// </summary>
        public static IValueConverter IsDesktopConverter
        {
            get
            {
                return new FunctionsConverter<string, bool>
                {
                    ConvertValueFunc = s => s == TargetIdiom.Desktop.ToString()
                };
            }
        }
        public StackLayout GetServicePasswordStack()
        {
            StackLayout stackLayout = new StackLayout { Padding = SharedVisualConstants.PagesPaddingDown };
            // Hides both buttons whenever no device is connected.
            stackLayout.SetBinding(VisualElement.IsVisibleProperty, ViewHelper.GetBinding(ComProtocolConfig.Instance, "IsAnyDeviceConnected"));

            Button enterServiceButton = new Button
            {
                Style = SharedVisualConstants.BlueButtonStyle,
                Text = LocalizationManager.SharedStrings.EnterServiceMode,
                Command = _viewModel.EnterServiceModeCommand
            };
            Binding bindingEnter = ViewHelper.GetIsInServiceModeBinding();
            // Inverts the service-mode flag, so this button shows only outside service mode.
            bindingEnter.Converter = new FunctionsConverter<bool, bool>
            {
                ConvertValueFunc = b => !b
            };
            enterServiceButton.SetBinding(VisualElement.IsVisibleProperty, bindingEnter);

            Button changeServicePasswordButton = new Button
            {
                Style = SharedVisualConstants.BlueButtonStyle,
                Text = LocalizationManager.SharedStrings.ChangeServicePassword,
                Command = _viewModel.ChangeServicePasswordCommand
            };
            // Uses the uninverted binding, so exactly one of the two buttons is visible at a time.
            changeServicePasswordButton.SetBinding(VisualElement.IsVisibleProperty, ViewHelper.GetIsInServiceModeBinding());

            stackLayout.Children.Add(enterServiceButton);
            stackLayout.Children.Add(changeServicePasswordButton);

            return stackLayout;
        }
    }
}
