/*
 * Keeps the bound TuvDataViewModel and puts a shared header row at the top of its stack; the row
 * has the settings image and the OpenTherm setting text, with the padding used inside a scroll.
 */
using Pt32WifiMqtt.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Pt32WifiMqtt.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TuvDataView : ScrollView
    {
        private TuvDataViewModel _viewModel;

        public TuvDataView()
        {
            InitializeComponent();
            // Read after InitializeComponent; the cast throws if the context is not a
            // TuvDataViewModel.
            _viewModel = (TuvDataViewModel)BindingContext;
            Grid mLayout = SharedProjectQuamemex.Helpers.ViewHelper.GetDetailHeaderLabelLayout(new Binding
            {
                Source = SharedProjectQuamemex.SharedConstants.SharedVisualConstants.SettingsImageSource
            }, OpenthermDataProject.OtStrings.OpenThermSetting, true);
            mLayout.Padding = SharedProjectQuamemex.SharedConstants.SharedVisualConstants.PaddingInScroll;
            topStack.Children.Add(mLayout);
        }
    }
}
