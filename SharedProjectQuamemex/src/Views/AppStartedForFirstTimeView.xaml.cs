/*
 * Loads the first-launch view's XAML, then keeps its binding context as the first-launch view
 * model.
 */
using SharedProjectQuamemex.ViewModels;
using SharedProjectQuamemex.VisualElementsNoSkiaEfModels;
using static SharedProjectQuamemex.Helpers.ViewHelper;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static SharedProjectQuamemex.SharedConstants.SharedVisualConstants;
using SharedProjectQuamemex.LocalizationManager;

namespace SharedProjectQuamemex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AppStartedForFirstTimeView : Grid
	{
        AppStartedForFirstTimeViewModel _viewModel;

        public AppStartedForFirstTimeView()
        {
            InitializeComponent();
            // The cast runs after InitializeComponent; a null context stores null, while another
            // type throws InvalidCastException.
            this._viewModel = (AppStartedForFirstTimeViewModel)this.BindingContext;
        }
	}
}
