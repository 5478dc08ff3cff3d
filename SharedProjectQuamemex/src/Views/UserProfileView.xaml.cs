/*
 * Loads the XAML layout, keeps its binding context as the view model, and passes navigation
 * arrivals on to the nested detail view.
 */
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedProjectQuamemex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UserProfileView : Grid, INavigateToView
    {
        private UserProfileViewModel _viewModel;

        public UserProfileView()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which sets BindingContext from the XAML; a context
            // of another type makes this cast throw.
            _viewModel = (UserProfileViewModel) BindingContext;
        }

        public void OnNavigatedTo(bool isNavigatingBack)
        {
            userDetailView.OnNavigatedTo(isNavigatingBack);
        }

        public void OnNavigatedToTheSame()
        {
        }

        public void OnNavigatedFrom(bool isNavigatingBack)
        {
        }
    }
}
