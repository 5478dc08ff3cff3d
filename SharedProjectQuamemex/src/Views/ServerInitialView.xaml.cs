/*
 * Builds a start screen in code inside TopGrid's first column: a logo, a login block with email
 * and password entries, a keep-logged-in switch and the forgot-password/login stack, a bottom
 * stack of action buttons, and a footer with the app name and a logo image. The view model comes
 * from the BindingContext set by the XAML, and its commands back the buttons and tap gestures.
 * When navigated to, the view first disconnects any connected device. On its first visit it then
 * runs the login command automatically if the keep-logged-in setting is on.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using WebModels.Helpers;

using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.Services;
using SharedProjectQuamemex.Helpers;

using static SharedProjectQuamemex.SharedConstants.SharedVisualConstants;

using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.VisualElementsNoSkiaEfModels;

using SkiaSharp;
using SkiaSharp.Views.Forms;
using SharedProjectQuamemex.ViewModels;

namespace SharedProjectQuamemex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ServerInitialView : Grid, INavigateToView
    {
        /// <summary>
        /// Starts true and is cleared when the automatic login fires, so that login runs at most
        /// once per instance of this view, even if the user later navigates back here.
        /// </summary>
        bool isOnThePageFirstTime = true;

        public readonly SharedConfig _config;
        public readonly View _prevousView;

        private readonly ServerInitialViewModel _viewModel;
        public ServerInitialView()
        {
            InitializeComponent();

            // Must follow InitializeComponent, which supplies the BindingContext; a context of
            // another type makes this cast throw.
            _viewModel = (ServerInitialViewModel)BindingContext;
            // Gives the view model a reference back to this view.
            _viewModel.View = this;

            Image Logo = new Image
            {
                Source = AppIconImageSource,
                HeightRequest = appLogoHeightWidth,
                WidthRequest = appLogoHeightWidth,
                Margin = appLogoPadding,
                VerticalOptions = LayoutOptions.Start
            };

            Label ManageLabel = new Label
            {
                Text = SharedStrings.StartManagingDevice,
                Style = LabelWhiteStyle,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 0, 0, 15)
            };

           

            // The two entry calls differ only in binding, icon, placeholder text and the final
            // flag, which is true only for the password entry.
            Grid EmailLoginEntry = ViewHelper.GetEntryWhiteWithImage(SelectedUserForEditingLoginBinding, EmailGrayImageSource, SharedStrings.Email, false);

            Grid PasswordLoginEntry = ViewHelper.GetEntryWhiteWithImage(SelectedUserForEditingPasswordBinding, PasswordGrayImageSource, SharedStrings.Password, true);

            StackLayout loginStackForgotPass = ViewHelper.GetForgotPasswordLoginStack(_viewModel.LoginCommand);

            StackLayout stackLayoutNestedScroll = ViewHelper.GetTextAndBlueButton(SharedStrings.ControlLocally, "", _viewModel.WorkLocalyCommand);

            StackLayout stackKeepLoggedOut = new StackLayout
            {
                Margin = new Thickness (0,8,0,8)
            };

            // The switch is bound to KeepUserLoggedIn on the shared ComProtocolConfig instance,
            // the same flag OnNavigatedTo reads to decide on automatic login; toggling it also
            // fires KeepUserLoggedChangedCommand.
            ViewHelper.AddSingleSwitchAndLabel(stackKeepLoggedOut, SharedStrings.KeepLoggedIn, ViewHelper.GetBinding(ComProtocolConfig.Instance, "KeepUserLoggedIn"), _viewModel.KeepUserLoggedChangedCommand, new Thickness(0));

            StackLayout startMAnaginStack = new StackLayout
            {
                Children =
                {
                    ManageLabel,
                    EmailLoginEntry,
                    PasswordLoginEntry,
                    stackKeepLoggedOut,
                    loginStackForgotPass
                }
            };

            // EndAndExpand lets this stack take the leftover vertical space, pushing the action
            // buttons below the login block.
            StackLayout stackBottom = new StackLayout
            {
                Margin = new Thickness(0, 15, 0, 0),
                VerticalOptions = LayoutOptions.EndAndExpand,
                Children =
                {
                    stackLayoutNestedScroll
                }
            };

            WrapButton NetworkSettingsBtn = new WrapButton
            {
                Text = SharedStrings.FirstTermRegistration,
                Command = _viewModel.FirstTimeConfigPressedCommand,
                Style = BlueButtonStyle
            };
                
            stackBottom.Children.Add(NetworkSettingsBtn);

            // Only desktop idioms get the extra button for changing an existing device's network
            // settings; other idioms show only the first-time registration button.
            if (Device.Idiom == TargetIdiom.Desktop)
            {
                WrapButton ChangeNetworkSettings = new WrapButton
                {
                    Text = SharedStrings.UpdateNetworkSettingsOfExistingDevice,
                    Command = _viewModel.ChangeNetworkSettingsCommand,
                    Style = BlueButtonStyle
                };

                stackBottom.Children.Add(ChangeNetworkSettings);
            }

            StackLayout StackTotal = new StackLayout
            {
                Children =
                {
                    startMAnaginStack,
                    stackBottom
                }
            };

            StackLayout stackbottomApp = new StackLayout
            {
                VerticalOptions = LayoutOptions.EndAndExpand,
                Orientation = StackOrientation.Horizontal,                
                Children =
                {
                   new Label
                   {
                        // The name is assigned once here rather than bound, so the label keeps the
                        // value read at construction.
                        Text = _viewModel.CurrentApp.AppName,
                        VerticalOptions = LayoutOptions.Center,
                        GestureRecognizers =
                        {
                            new TapGestureRecognizer { Command = _viewModel.AppLabelTextPressedCommand }
                        }
                   },
                   new Image
                   {
                       Source = QuamemexLogoImageSource,
                       HeightRequest = 30,
                       HorizontalOptions = LayoutOptions.EndAndExpand,
                       GestureRecognizers =
                       {
                           new TapGestureRecognizer { Command = _viewModel.QuamemexLogoPressedCommand }
                       }
                   }
                }
            };

            // Main grid
            ViewHelper.AddElementToGrid(Logo, TopGrid, 0, 0);
            
            // TopGrid comes from the XAML; rows 0, 1 and 2 hold the logo, the login and action
            // block, and the footer.
            ViewHelper.AddElementToGrid(StackTotal, TopGrid, 1, 0);
           
            ViewHelper.AddElementToGrid(stackbottomApp, TopGrid, 2, 0);
        }

        /// <summary>
        /// Being async void, the navigation caller does not wait for this to finish. The disconnect
        /// is awaited first, so an automatic login only starts after any device connection has been
        /// closed.
        /// </summary>
        public async void OnNavigatedTo(bool isNavigatingBack)
        {
            if (ComProtocolConfig.Instance.IsAnyDeviceConnected )
               await _viewModel.CurrentApp.DataSenderManager.Disconnect(false);

            // Both conditions are needed: the flag limits the automatic login to the first visit,
            // and the setting lets the user turn it off.
            if (isOnThePageFirstTime && ComProtocolConfig.Instance.KeepUserLoggedIn )
            {
                isOnThePageFirstTime = false;

                _viewModel.LoginCommand.Execute(null);
            }
        }

        /// <summary>
        /// Left empty; nothing needs to happen when navigating to this same view.
        /// </summary>
        public void OnNavigatedToTheSame()
        {
        }


        public void OnNavigatedFrom(bool isNavigatingBack)
        {
        }

    }
}
