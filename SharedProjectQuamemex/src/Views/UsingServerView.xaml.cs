/*
 * Loads the XAML layout and keeps the binding context the XAML sets as a typed view model, without
 * implementing the navigation callbacks.
 */
using SharedProjectQuamemex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedProjectQuamemex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UsingServerView : Grid
    {
        private readonly UsingServerViewModel _viewModel;

        public UsingServerView()
        {
            InitializeComponent();
            _viewModel = (UsingServerViewModel) BindingContext;
        }
    }
}
