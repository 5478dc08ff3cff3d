/*
 * Shows a scrollable geofence settings screen whose view model comes from the binding context set
 * in XAML. Editing the radius text flags the view model's data as changed, and leaving the screen
 * runs the view model's save-geofence command.
 */
using Pt32WifiMqtt.ViewModels;
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.SharedConstants;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.WindowsSpecific;
using Xamarin.Forms.Xaml;

namespace Pt32WifiMqtt.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GeofencingView : ScrollView, INavigateToView
    {
        readonly GeofencingViewModel _viewModel;

        public GeofencingView()
        {
            InitializeComponent();
            // This must follow InitializeComponent, which sets BindingContext; the cast throws if
            // the context is another type.
            _viewModel = (GeofencingViewModel)BindingContext;
            var headerLayout = ViewHelper.GetDetailHeaderLabelLayout(
                new Binding() {Source = AppSpecificConstants.VisualConstants.GeolocationImageSource },
                Data.Pt32WifiStrings.GeofincingTitle, true);
            headerContent.Content = headerLayout;
        }

        public void OnNavigatedTo(bool isNavigatingBack)
        {
        }

        public void OnNavigatedToTheSame()
        {
        }

        public void OnNavigatedFrom(bool isNavigatingBack)
        {
            // This runs on every navigation away, including going back.
            _viewModel.SaveGeofenceConfigCommand.Execute(null);
        }


        void RadiusChanged(object sender, TextChangedEventArgs e)
        {
            // TextChanged can fire during InitializeComponent, before _viewModel is assigned.
            if (_viewModel != null)
            {
                _viewModel.WasGeofenceDataChanged = true;
            }
        }
    }
}
