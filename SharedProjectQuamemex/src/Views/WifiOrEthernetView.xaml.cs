/*
 * Fills TopGrid with a Wi-Fi entry, a thin grey divider and an Ethernet entry, each tied to
 * commands from the view model that the XAML supplies as binding context.
 */
using SharedHelpers;
using SharedProjectQuamemex.Helpers;
using TelmeNo.Contract;
using SharedProjectQuamemex.SharedConstants;
using SharedProjectQuamemex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedProjectQuamemex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WifiOrEthernetView : Grid
    {
        WifiOrEthernetViewModel _viewModel;

        public WifiOrEthernetView()
        {
            InitializeComponent();
            // This must follow InitializeComponent, which supplies BindingContext. A context of
            // another type makes the cast throw, and a null one makes the lines below throw.
            this._viewModel = (WifiOrEthernetViewModel)BindingContext;

            ViewHelper.AddElementToGrid(ViewHelper.GetWifiStack(_viewModel.WifiPressedCommand), TopGrid, 0, 0, 1, 1);
            ViewHelper.AddElementToGrid(new ContentView { HeightRequest = 2, BackgroundColor = SharedVisualConstants.GreyColorElementsAndUnselected }, TopGrid, 1, 0);
            ViewHelper.AddElementToGrid(ViewHelper.GetEthStack(_viewModel.EthernetPressedCommand, _viewModel.AdvancedEthernetPressedCommand), TopGrid, 2, 0, 1, 1);
        }
    }
}
