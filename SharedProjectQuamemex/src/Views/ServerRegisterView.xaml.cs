/*
 * Builds the registration screen in code on top of the XAML-defined TopGrid: an app logo, a
 * user-data form extended with two policy-acceptance rows, and a register button. The policy
 * switches and the button's enabled state are bound to view-model properties, and the view model
 * comes from the binding context that the XAML sets. Each arrival at the view through
 * OnNavigatedTo clears both acceptance properties, so consent is asked for again on every visit.
 */
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.SharedConstants;
using SharedProjectQuamemex.SkiasVisuals;
using SharedProjectQuamemex.ViewModels;
using SharedProjectQuamemex.VisualElementsNoSkiaEfModels;
using SharedProjectQuamemex.VisualElementsNoSkiaEfModels.ViewGenerators;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static SharedProjectQuamemex.LocalizationManager.SharedStrings;

namespace SharedProjectQuamemex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ServerRegisterView : Grid, INavigateToView
    {
        private readonly ServerRegisterViewModel _viewModel;
        public ServerRegisterView()
        {
            InitializeComponent();

            // InitializeComponent must run first so that the XAML has set BindingContext. The cast
            // throws if the context is another type, and the lines below dereference _viewModel,
            // so it must not be null here.
            _viewModel = (ServerRegisterViewModel)BindingContext;

            var image = new Image()
            { Source = SharedVisualConstants.AppIconImageSource, HeightRequest = SharedVisualConstants.appLogoHeightWidth, WidthRequest = SharedVisualConstants.appLogoHeightWidth, Margin = SharedVisualConstants.appLogoPadding, VerticalOptions = LayoutOptions.Start };

            var dataView = new EditUserDataView(true, false, true) { VerticalOptions = LayoutOptions.Start };

            var registerButton = new WrapButton() { Text = Register, Command = _viewModel.RegisterCommand, Style = SharedVisualConstants.BlueButtonStyle, HorizontalOptions = LayoutOptions.End };
            // The button's enabled state follows IsAllPolicyAccepted through the binding rather
            // than being set directly anywhere in this view.
            registerButton.SetBinding(IsEnabledProperty, ViewHelper.GetBinding(_viewModel, nameof(_viewModel.IsAllPolicyAccepted)));

            var aceptPolicySwitch = new SingleSwitch() { Style = SharedVisualConstants.SingleSwitchStyle, VerticalOptions = LayoutOptions.Center };

            // The toggle is bound to IsAceptPrivatePolicyChecked, the same property that
            // OnNavigatedTo resets to false.
            aceptPolicySwitch.SetBinding(SingleSwitch.IsToggledProperty, ViewHelper.GetBinding(_viewModel, nameof(_viewModel.IsAceptPrivatePolicyChecked)));
            var aceptPolicyStack = ViewHelper.GetHyperlinkLabelStack(AcceptPrivacyPolicy, _viewModel.PrivatePoliciPressedCommand);

            var aceptPolicyLineStack = new StackLayout() { Orientation = StackOrientation.Horizontal };

            aceptPolicyLineStack.Children.Add(aceptPolicySwitch);
            aceptPolicyLineStack.Children.Add(aceptPolicyStack);

            // This row is added after the form's existing children, and the shop-policy row is
            // added after it, so both policy lines follow the data fields.
            dataView.Children.Add(aceptPolicyLineStack);

            var aceptGeneralShopPolicySwitch = new SingleSwitch() { Style = SharedVisualConstants.SingleSwitchStyle, VerticalOptions = LayoutOptions.Center };

            aceptGeneralShopPolicySwitch.SetBinding(SingleSwitch.IsToggledProperty, ViewHelper.GetBinding(_viewModel, nameof(_viewModel.IsAceptGeneralShopPolicyChecked)));
            var aceptGeneralShopPolicyStack = ViewHelper.GetHyperlinkLabelStack(AcceptGeneralShopPolicy, _viewModel.GeneralShopPolicyPressedCommand);

            var aceptGeneralShopPolicyLineStack = new StackLayout() { Orientation = StackOrientation.Horizontal };

            aceptGeneralShopPolicyLineStack.Children.Add(aceptGeneralShopPolicySwitch);
            aceptGeneralShopPolicyLineStack.Children.Add(aceptGeneralShopPolicyStack);

            dataView.Children.Add(aceptGeneralShopPolicyLineStack);

            // The rows stack logo, form and button from top to bottom in TopGrid.
            ViewHelper.AddElementToGrid(image, TopGrid, row: 0);
            ViewHelper.AddElementToGrid(dataView, TopGrid, row: 1);
            ViewHelper.AddElementToGrid(registerButton, TopGrid, row: 2);
        }
        public void OnNavigatedTo(bool isNavigatingBack)
        {
            // Both flags are reset on every arrival, including back navigation, so an earlier
            // acceptance is not carried into a new visit.
            if(_viewModel != null)
            {
                _viewModel.IsAceptPrivatePolicyChecked = false;
                _viewModel.IsAceptGeneralShopPolicyChecked = false;
            }
        }
        /// <summary>
        /// Navigating to the view it is already on leaves the acceptance state as it is.
        /// </summary>
        public void OnNavigatedToTheSame()
        {

        }
        public void OnNavigatedFrom(bool isNavigatingBack)
        {

        }
    }
}
