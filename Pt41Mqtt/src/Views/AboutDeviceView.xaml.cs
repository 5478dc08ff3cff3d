/*
 * Builds an about-device panel in code: once the XAML has loaded, it takes the view model from the
 * binding context and adds, in order, a header, a device-language grid, a network-data grid, an
 * app-version row, and export and import buttons. The language selection binds to the shared
 * protocol config through the language helper's converter. The network grid shows only while the
 * app-width data reports no USB device connected.
 */
using Pt41Mqtt.Data;
using Pt41Mqtt.ViewModels;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.SharedConstants;
using SharedProjectQuamemex.VisualElementsNoSkiaEfModels.ViewGenerators;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Pt41Mqtt.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AboutDeviceView : StackLayout
    {
        private AboutDeviceViewModel _viewModel;
        public AboutDeviceView ()
        {
            InitializeComponent();
            // BindingContext must already hold an AboutDeviceViewModel when InitializeComponent
            // returns; another type makes this cast throw, and a null context makes the member
            // accesses below throw.
            _viewModel = (AboutDeviceViewModel)BindingContext;

            var headerLabel = ViewHelper.GetDetailHeaderLabelLayout(new Binding()
            {
                Source = SharedVisualConstants.InfoImageSource
            }, SharedStrings.AboutDevice, true);
            var languageOfDeviceGrid = SettingsPageViewsGenerator.GenerateAboutDeviceGrid(_viewModel.LanguagesPickerItems, 
                _viewModel.CurrentApp.SharedConfig, _viewModel.CurrentApp.AppSpecificData.LanguagesOfDeviceHelper,
                ViewHelper.GetBinding(ComProtocolConfig.Instance, nameof(ComProtocolConfig.SelectedDeviceLanguage), _viewModel.CurrentApp.AppSpecificData.LanguagesOfDeviceHelper.GetConverter()), false);

            Children.Add(headerLabel);
            Children.Add(languageOfDeviceGrid);

            var networkDataGrid = SettingsPageViewsGenerator.GetNetworkDataGrid(_viewModel.ActualiseNetworkDataCommand);
            // The grid's visibility follows IsNoUsbDeviceConnected, so network data appears only
            // while that flag is true.
            networkDataGrid.SetBinding(IsVisibleProperty, ViewHelper.GetBinding(Pt41SpecificData.GetInstance().Pt41AppWidthDataNotGen,
                nameof(Pt41AppWidthDataNoGeneric.IsNoUsbDeviceConnected), null, null));
            Children.Add(networkDataGrid);

            ViewHelper.AddLabelAndDescription(this, SharedStrings.AppVersion,
            ViewHelper.GetBinding(Pt41SpecificData.GetInstance(), nameof(Pt41SpecificData.AppVersion), null, null), isLast: true);

            // A Xamarin.Forms Button with a Command enables itself from that command's CanExecute,
            // so the view model controls when export and import are allowed.
            var exportBt = new Xamarin.Forms.Button
            {
                Style = SharedVisualConstants.BlueButtonStyle,
                Text = SharedStrings.Export,
                Command = _viewModel.ExportCommand
            };
            var importBt = new Xamarin.Forms.Button
            {
                Style = SharedVisualConstants.BlueButtonStyle,
                Text = SharedStrings.Import,
                Command = _viewModel.ImportFileCommand
            };

            Children.Add(exportBt);
            Children.Add(importBt);
        }
    }
}
