/*
 * A scrollable settings base view that exposes its XAML-defined TopStack to derived views and
 * takes its SettingsViewModelBase from the XAML-set binding context.
 */
using SharedProjectQuamemex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedProjectQuamemex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsViewBase : ScrollView
    {
        protected StackLayout TopStackInstance => TopStack;

        private readonly SettingsViewModelBase _viewModel;

        public SettingsViewBase()
        {
            InitializeComponent();

            _viewModel = (SettingsViewModelBase)BindingContext;
        }
    }
}
