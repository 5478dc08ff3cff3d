/*
 * Code-behind for a grid view that compiles its XAML and keeps the HaveAcountViewModel that the
 * XAML sets as BindingContext. A BindingContext of another type throws InvalidCastException in the
 * constructor.
 */
using SharedProjectQuamemex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SharedStrings = SharedProjectQuamemex.LocalizationManager.SharedStrings;
using SharedVisualConstants = SharedProjectQuamemex.SharedConstants.SharedVisualConstants;

namespace SharedProjectQuamemex.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HaveAccountView : Grid
    {
        private readonly HaveAcountViewModel _viewModel;

        public HaveAccountView()
        {
			InitializeComponent () ;
			_viewModel = (HaveAcountViewModel) BindingContext;
        }
    }
}
