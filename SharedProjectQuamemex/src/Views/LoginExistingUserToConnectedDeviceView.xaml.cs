/*
 * Builds the login screen in code inside TopGrid, which comes from the XAML. The app logo goes in
 * row 0, the login and password entries in row 1, and the forgot-password stack carrying the view
 * model's login command in row 2, all in column 0. Both entries bind to SelectedUserForEditing.
 */
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.SharedConstants;
using SharedProjectQuamemex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedProjectQuamemex.Views
{
	/// <summary>
	/// Login form of an existing account that is then paired with the connected device.
	/// </summary>
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LoginExistingUserToConnectedDeviceView : Grid
	{
		private readonly LoginExistingUserToConnectedDeviceViewModel _viewModel;

		public LoginExistingUserToConnectedDeviceView()
		{
			InitializeComponent();
			// Read after InitializeComponent so the binding context set by the XAML is in place.
			// The cast throws if the context is another type, and a null context makes the
			// LoginCommand access below throw.
			_viewModel = (LoginExistingUserToConnectedDeviceViewModel)BindingContext;

			Image appLogo = new Image { Source = SharedVisualConstants.AppIconImageSource, HeightRequest = SharedVisualConstants.appLogoHeightWidth, WidthRequest = SharedVisualConstants.appLogoHeightWidth, Margin = SharedVisualConstants.appLogoPadding, VerticalOptions = LayoutOptions.Start };

			Grid entryMailLayout = ViewHelper.GetEntryWhiteWithImage(SharedVisualConstants.SelectedUserForEditingLoginBinding, SharedVisualConstants.EmailGrayImageSource, SharedStrings.Login, imageIsSvgSource: false, isSecureTextEntry: false, password: false);
			Grid entryPwdLayout = ViewHelper.GetEntryWhiteWithImage(SharedVisualConstants.SelectedUserForEditingPasswordBinding, SharedVisualConstants.PasswordGrayImageSource, SharedStrings.Password, imageIsSvgSource: false, isSecureTextEntry: true, password: true);
			StackLayout centerStackLayout = new StackLayout { Children = { entryMailLayout, entryPwdLayout } };
			StackLayout forgotPassword = ViewHelper.GetForgotPasswordLoginStack(loginViewModel: _viewModel.LoginCommand);

			ViewHelper.AddElementToGrid(appLogo, TopGrid, 0, 0, 1, 1);
			ViewHelper.AddElementToGrid(centerStackLayout, TopGrid, 1, 0, 1, 1);
			ViewHelper.AddElementToGrid(forgotPassword, TopGrid, 2, 0, 1, 1);
		}
	}
}
