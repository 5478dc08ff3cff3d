/*
 * Builds the initial login form for the selected user and keeps it visible only while that user is
 * not logged in. Visibility comes from two sources: an inverted binding on IsLoggedIn, and a
 * PropertyChanged handler that reapplies the value on the main thread. After that, the logo, the
 * credential entries with the keep-logged-in switch, and the forgot-password area are placed in
 * TopGrid in that order.
 */
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.SharedConstants;
using SharedProjectQuamemex.ValueConverters;
using SharedProjectQuamemex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedProjectQuamemex.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LoginInitialUserView : Grid
	{
		private LoginInitialUserViewModel _viewModel;

		public LoginInitialUserView()
		{
			InitializeComponent();
			// The cast assumes the XAML sets a LoginInitialUserViewModel as BindingContext. Any
			// other type throws here, and a missing context leaves _viewModel null, so the next
			// line fails.
			_viewModel = (LoginInitialUserViewModel)BindingContext;
			// The converter negates the bool: IsLoggedIn true gives IsVisible false, and false
			// gives true.
			SetBinding(VisualElement.IsVisibleProperty, ViewHelper.GetBinding(_viewModel.CurrentApp.AppWidthDataBaseNotGeneric.SelectedUser, nameof(_viewModel.CurrentApp.AppWidthDataBaseNotGeneric.SelectedUser.IsLoggedIn), new FunctionsConverter<bool, bool> { ConvertValueFunc = (b) => { return !b; } }));
			_viewModel.CurrentApp.AppWidthDataBaseNotGeneric.SelectedUser.PropertyChanged += (sender, args) =>
			{
				if (args.PropertyName == nameof(_viewModel.CurrentApp.AppWidthDataBaseNotGeneric.SelectedUser.IsLoggedIn))
				{
					// BeginInvokeOnMainThread queues the update on the UI thread, so it applies
					// even when the event is raised from a background thread.
					Device.BeginInvokeOnMainThread(() =>
					{
						IsVisible = !_viewModel.CurrentApp.AppWidthDataBaseNotGeneric.SelectedUser.IsLoggedIn;
					});
				}
			};
			// Sets the starting state at once, since the handler above only reacts to later
			// changes.
			IsVisible = !_viewModel.CurrentApp.AppWidthDataBaseNotGeneric.SelectedUser.IsLoggedIn;

			Image appLogo = new Image { Source = SharedVisualConstants.AppIconImageSource, HeightRequest = SharedVisualConstants.appLogoHeightWidth, WidthRequest = SharedVisualConstants.appLogoHeightWidth, Margin = SharedVisualConstants.appLogoPadding, VerticalOptions = LayoutOptions.Start };

			Grid entryMailLayout = ViewHelper.GetEntryWhiteWithImage(SharedVisualConstants.SelectedUserForEditingLoginBinding, SharedVisualConstants.EmailGrayImageSource, SharedStrings.Login, imageIsSvgSource: false, isSecureTextEntry: false, password: false);
			// Positional arguments follow the e-mail entry's order, so here imageIsSvgSource,
			// isSecureTextEntry and password are all true and the password text is masked.
			Grid entryPwdLayout = ViewHelper.GetEntryWhiteWithImage(SharedVisualConstants.SelectedUserForEditingPasswordBinding, SharedVisualConstants.PasswordGrayImageSource, SharedStrings.Password, true, true, true);

			StackLayout keepLoggedInSwitchStack = new StackLayout { Margin = new Thickness(0, 8, 0, 8) };
			// The switch reads and edits the shared ComProtocolConfig.Instance.KeepUserLoggedIn
			// value, and KeepUserLoggedChangedCommand is passed to the helper with it.
			ViewHelper.AddSingleSwitchAndLabel(keepLoggedInSwitchStack, SharedStrings.KeepLoggedIn, ViewHelper.GetBinding(ComProtocolConfig.Instance, nameof(ComProtocolConfig.KeepUserLoggedIn)), _viewModel.KeepUserLoggedChangedCommand, labelMargin: new Thickness(0));
			StackLayout centerStackLayout = new StackLayout { Children = { entryMailLayout, entryPwdLayout, keepLoggedInSwitchStack } };
			StackLayout forgotPassword = ViewHelper.GetForgotPasswordLoginStack(loginViewModel: _viewModel.LoginCommand);

			// Only the third argument changes across these three calls (0, 1, 2), so the logo, the
			// credentials block and the forgot-password stack go into TopGrid in that order.
			ViewHelper.AddElementToGrid(appLogo, TopGrid, 0, 0, 1, 1);
			ViewHelper.AddElementToGrid(centerStackLayout, TopGrid, 1, 0, 1, 1);
			ViewHelper.AddElementToGrid(forgotPassword, TopGrid, 2, 0, 1, 1);
		}
	}
}
