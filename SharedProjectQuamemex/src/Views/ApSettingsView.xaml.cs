/*
 * Builds the access-point settings panel in code once the XAML has loaded. A three-row grid pairs
 * labels with an SSID entry, a password entry and a show-password switch, and a button below it
 * runs the view model's AP-mode command; both go into TopStack. The two entries bind directly to
 * the shared WifiEtherConfig instance, not to the view model.
 */
using System.Runtime.CompilerServices;
using SharedProjectQuamemex.SharedConstants;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SharedProjectQuamemex.SkiasVisuals;
using SharedProjectQuamemex.ValueConverters;
using SharedProjectQuamemex.ViewModels;
using SharedProjectQuamemex.VisualElementsNoSkiaEfModels;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.Helpers;

namespace SharedProjectQuamemex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ApSettingsView : Grid
    {

        #region Properties

        /// <summary>
        /// Read from BindingContext once in the constructor. The start button takes its command
        /// from it, so the view model must be in place before construction finishes.
        /// </summary>
        ApSettingsViewModel _viewModel;

        #endregion

        #region Constructors

        public ApSettingsView()
        {
            InitializeComponent();

            // Must come after InitializeComponent has run. A BindingContext of another type throws
            // InvalidCastException here, and a null one leaves _viewModel null, so reading
            // ActivateApModeCommand below throws.
            _viewModel = (ApSettingsViewModel)BindingContext;

            #region Inizialization

            // The Auto first column sizes to the widest label, and the star column gives the
            // entries and the switch the remaining width.
            Grid layout = new Grid()
            {
                ColumnDefinitions = new ColumnDefinitionCollection()
                { 
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star }
                },
                RowDefinitions = new RowDefinitionCollection()
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };

            Label ssidLabel = new Label()
            {
                Style = SharedVisualConstants.LabelWhiteStyle,
                Text = "AP " + SharedStrings.SSID
            };

            EntryStyled ssidTextEntry = new EntryStyled()
            {
                MaxLength = SharedDataConstants.MaxSSIDLength,
                IsOnWhiteBackground = false
            };

            // Entry.Text binds two-way by default, so typing writes straight into ApModeSSID on
            // the shared config. The path is a plain string, so a renamed property only breaks the
            // binding at run time, with no exception.
            ssidTextEntry.SetBinding(Entry.TextProperty, new Binding
            {
                Source = WifiEtherConfig.Instance,
                Path = "ApModeSSID"
            });

            Label passwordLabel = new Label()
            {
                Style = SharedVisualConstants.LabelWhiteStyle,
                Text = "AP " + SharedStrings.Password
            };

            SingleSwitch passwordHiddenSwitch = new SingleSwitch()
            {
                Style = SharedVisualConstants.SingleSwitchStyle
            };

            EntryStyled passwordTextEntry = new EntryStyled()
            {
                MaxLength = SharedDataConstants.MaxSSIDLength,
                IsOnWhiteBackground = false
            };

            // Inverts the switch: IsToggled true gives IsPassword false and the text shows, while
            // IsToggled false gives IsPassword true and the text is masked.
            passwordTextEntry.SetBinding(Entry.IsPasswordProperty, new Binding
            {
                Source = passwordHiddenSwitch,
                Path = nameof(passwordHiddenSwitch.IsToggled),
                Converter = new BoolToObjectConverter<bool>() { FalseObject = true, TrueObject = false }
            });

            // Like the SSID entry, edits flow two-way into ApModePassword on the shared config
            // instance.
            passwordTextEntry.SetBinding(Entry.TextProperty, new Binding
            {
                Source = WifiEtherConfig.Instance,
                Path = "ApModePassword"
            });

            Label passwordHiddenLabel = new Label()
            {
                Style = SharedVisualConstants.LabelWhiteStyle,
                Text = SharedStrings.ShowPassword
            };

            // Rows hold the SSID, password and show-password pairs in turn, with the labels in
            // column 0 and the inputs in column 1.
            ViewHelper.AddElementToGrid(ssidLabel, layout, 0, 0);
            ViewHelper.AddElementToGrid(ssidTextEntry, layout, 0, 1);

            ViewHelper.AddElementToGrid(passwordLabel, layout, 1, 0);
            ViewHelper.AddElementToGrid(passwordTextEntry, layout, 1, 1);

            ViewHelper.AddElementToGrid(passwordHiddenLabel, layout, 2, 0);
            ViewHelper.AddElementToGrid(passwordHiddenSwitch, layout, 2, 1);

            TopStack.Children.Add(layout);

            // The command is read from the view model once here, so replacing
            // ActivateApModeCommand later does not update the button.
            WrapButton startApModeButton = new WrapButton()
            {
                Text = SharedStrings.StartApMode,
                Command = _viewModel.ActivateApModeCommand,
                Style = SharedVisualConstants.ButtonStyle
            };

            TopStack.Children.Add(startApModeButton);

            #endregion
        }

        #endregion
    }
}
