/*
 * Sets up an Opentherm info scroll view: after loading its XAML, it takes the view model from the
 * binding context, connects the desired-temperature graph's touch and change commands to it, and
 * adds an info header to the top stack.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SharedHelpers;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.SharedConstants;
using Pt32WifiMqtt.ViewModels;
using SharedProjectQuamemex.LocalizationManager;
using OpenthermDataProject;

namespace Pt32WifiMqtt.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Pt32OtInfoView : ScrollView
    {
        private Pt32OtInfoViewModel _viewModel;
        public Pt32OtInfoView()
        {
            InitializeComponent();
            // Read after InitializeComponent because the XAML supplies the binding context; a
            // context of another type makes this cast throw.
            _viewModel = (Pt32OtInfoViewModel)BindingContext;
            tuvDesiredView.TuvGraphTouchEndedCommand = _viewModel.TuvGraphTouchedCommand;
            tuvDesiredView.DesiredTempChangedCommand = _viewModel.TuvDesiredTempChangedCommand;
            var detailTitleLabel = ViewHelper.GetDetailHeaderLabelLayout(new Binding { Source = SharedVisualConstants.InfoImageSource }, OtStrings.OtInfo, true);
            topStack.Children.Add(detailTitleLabel);
        }
    }
}
