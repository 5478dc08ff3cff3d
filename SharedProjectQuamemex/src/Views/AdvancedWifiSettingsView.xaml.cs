/*
 * Builds the advanced Wi-Fi settings screen: once the XAML loads, the binding context's view model
 * supplies load and save commands and two bindings to a generated stack appended to TopStack.
 */
using SharedProjectQuamemex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using SharedProjectQuamemex.VisualElementsNoSkiaEfModels;
using static SharedProjectQuamemex.Helpers.ViewHelper;
using SharedProjectQuamemex.SharedConstants;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.ValueConverters;
using static SharedProjectQuamemex.VisualElementsNoSkiaEfModels.ViewGenerators.WifiEtherStackGenerator;

namespace SharedProjectQuamemex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AdvancedWifiSettingsView : Grid
	{
        internal readonly AdvancedWifiSettingsViewModel _viewModel;

        public AdvancedWifiSettingsView()
        {
            InitializeComponent();
            // Read after InitializeComponent loads the XAML; a null context leaves _viewModel null
            // so the next statement throws, and another type throws InvalidCastException.
            this._viewModel = (AdvancedWifiSettingsViewModel)this.BindingContext;

            var settingsStack = GetAdvancedWifiSettingsStack(
                _viewModel.LoadSettingsCommand,
                _viewModel.SaveSettingsCommand, new Binding
                {
                    Source = _viewModel,
                    Path = nameof(AdvancedWifiSettingsViewModel.SelectedDhcpIndex),
                }, () => SharedProjectQuamemex.Helpers.ViewHelper.GetBinding(
                    bindingContext: this._viewModel,
                    propertyPath: nameof(AdvancedWifiSettingsViewModel.IsEthernet),
                    converter: new FunctionsConverter<bool, bool> { ConvertValueFunc = (isEther => !isEther) } ));
            TopStack.Children.Add(settingsStack);

        }

    }
}
