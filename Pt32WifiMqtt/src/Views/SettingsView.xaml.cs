/*
 * Scrollable settings page whose constructor loads its XAML markup and then keeps the binding
 * context as a typed view model reference.
 */
using SharedProjectQuamemex.Views.PartViews;
using Pt32WifiMqtt.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SharedProjectQuamemex.SharedConstants;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.Data;
using Pt32WifiMqtt.Data;
using OpenthermDataProject;
using Pt32WifiMqtt.AppSpecificConstants;
using static SharedProjectQuamemex.SharedConstants.SharedVisualConstants;
using static SharedProjectQuamemex.LocalizationManager.SharedStrings;

namespace Pt32WifiMqtt.Views {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsView : ScrollView {

        private readonly SettingsViewModel _viewModel;

        public SettingsView() {

            InitializeComponent();

            // Runs after InitializeComponent so any context the markup sets is present. A context
            // of another type throws InvalidCastException, while a null context leaves the field
            // null.
            _viewModel = (SettingsViewModel)BindingContext;

        }
    }
}
