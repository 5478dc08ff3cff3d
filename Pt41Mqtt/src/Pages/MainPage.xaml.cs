/*
 * Xamarin.Forms main page that hands its XAML grids and toast stack to the base class and shows or
 * hides a loading overlay. On each resize it waits for the app database, sets the login size, and
 * adds a top stack once. The back command navigates and then reruns the resize logic.
 */
using System;
using System.Threading.Tasks;
using Pt41Mqtt.ViewModels;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.Pages;
using SharedProjectQuamemex.Views.PartViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Pt41Mqtt.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage : MainPageBase
    {
        private readonly MainPageViewModel _viewModel;
        private Command _backClickedCommand;
        public override StackLayout ToastStack => ToastStackXaml;
        public override Grid ViewsGrid => GridForViews;

        public MainPage()
        {
            InitializeComponent();
            // The XAML must set a MainPageViewModel as binding context, or this cast throws.
            _viewModel = (MainPageViewModel)BindingContext;
            if (Device.RuntimePlatform == "UWP")
            {
                loadingActivityIndicator.WidthRequest = 150;
            }
        }

        protected async void OnSizeChanged(object sender, EventArgs e)
        {
            // Before layout, Height is not yet positive, so sizing is skipped.
            if (Height <= 0)
            {
                return;
            }

            // Polls every 100 ms until the database is ready.
            while (!_viewModel.CurrentApp.IsDbReady)
            {
                await Task.Delay(100);
            }
            // Caps the login size; for example, a 1000 by 350 page gives 800 by 350.
            _viewModel.CurrentApp.AppWidthDataBaseNotGeneric.DesiredLoginHeight = Math.Min(800, Height);
            _viewModel.CurrentApp.AppWidthDataBaseNotGeneric.DesiredLoginWidth = Math.Min(400, Width);
            // WasLoaded keeps later resizes from adding duplicate top stacks.
            if (!WasLoaded)
            {
                ViewHelper.AddElementToGrid(new AlternativeTopStack(), MainGridXaml, 1, 0, 1, 1);
                WasLoaded = true;
            }
        }

        public override Command BackClickedCommand =>
            _backClickedCommand ?? (_backClickedCommand = new Command(() =>
            {
                _viewModel.CurrentApp.NavigationManager.GoBack(true);
                // The null EventArgs is harmless because the handler never reads it.
                OnSizeChanged(this, null);
            }, () => true));

        public override void AddTopGrid(View topGrid)
        {
            MainGridXaml.Children.Add(topGrid);
        }

        public override void MakeLoadingsGridVisible()
        {
            LoadingGridXaml.IsVisible = true;
        }

        public override void MakeLoadingsGridInVisible()
        {
            LoadingGridXaml.IsVisible = false;
        }

        public override Grid GetDialogsGrid()
        {
            return DialogsGridXaml;
        }
    }
}
