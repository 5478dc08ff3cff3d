/*
 * Shows a loading dialog when the view is navigated to, asks the app's data sender for the
 * Opentherm error history, and hides the dialog in the response callback. The view model comes
 * from the binding context that InitializeComponent sets, and the other navigation hooks do
 * nothing.
 */
using OpenthermDataProject.OtCommunicationProtocol.Messages.GettingData;
using OpenthermDataProject.ViewModels;
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.LocalizationManager;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OpenthermDataProject.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OpenthermErrorHistoryView : ContentView, INavigateToView
    {
        private OpenthermErrorHistoryViewModel _viewModel;

        public OpenthermErrorHistoryView()
        {
            InitializeComponent();
            // This must run after InitializeComponent. The cast throws if the XAML sets a binding
            // context of another type.
            _viewModel = (OpenthermErrorHistoryViewModel)this.BindingContext;
        }

        public async void OnNavigatedTo(bool isNavigatingBack)
        {
            DialogsManager.MyShowLoading(SharedStrings.Loading);
            await _viewModel.CurrentApp.DataSenderManager.SendMessage(new GetOpenthermErrorHistoryMessage(), (respData) => 
            {
                // The dialog is hidden only from inside this callback, so it stays up until a
                // response is handled.
                DialogsManager.MyHideLoading();;
            });
        }

        public void OnNavigatedToTheSame()
        {

        }

        public void OnNavigatedFrom(bool isNavigatingBack)
        {
           
        }
    }
}
