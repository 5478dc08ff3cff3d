/*
 * Builds the signed-in user's profile panel in code on top of the XAML-declared TopStack: a
 * header, three icon-and-value rows bound to the selected user, a keep-logged-in switch, an
 * admin-only list of other device users, account action buttons and a device selector. The whole
 * view is shown only while the selected user is logged in, tracked through that user's
 * PropertyChanged event. The list of other users is rebuilt through a callback whenever the app
 * raises its users-changed event. The navigation hooks refresh the view model's FCM button state
 * and force a relayout each time the view is shown.
 */
using SharedHelpers;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.QuamemexModels;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.SharedCommand;
using SharedProjectQuamemex.SharedConstants;
using SharedProjectQuamemex.ValueConverters;
using SharedProjectQuamemex.ViewModels;
using SharedProjectQuamemex.VisualElementsNoSkiaEfModels;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedProjectQuamemex.Views
{
    /// <summary>
    /// This is page where can user see his setting and change it / connect to device / unsubscribe FCM /....
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UserDetailView : Grid, CustomTypes.INavigateToView
	{
        /// <summary>
        /// Next free row in userDataGrid; it starts at 0 and AddUserData increments it, so the
        /// three calls fill rows 0, 1 and 2.
        /// </summary>
        int userDataRow;
        readonly UserDetailViewModel _viewModel;
        Grid userDataGrid = new Grid();
        /// <summary>
        /// basic class for page with user details
        /// </summary>
		public UserDetailView()
		{
            InitializeComponent();

            // The view model comes from the BindingContext set during InitializeComponent, so this
            // must follow it; any other context type makes the cast throw InvalidCastException.
            _viewModel = (UserDetailViewModel)BindingContext;

            _viewModel.CurrentApp.AppWidthDataBaseNotGeneric.SelectedUser.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == nameof(_viewModel.CurrentApp.AppWidthDataBaseNotGeneric.SelectedUser.IsLoggedIn))
                {
                    // Visibility is set on the main thread because view properties must be changed
                    // there, whatever thread raised the notification.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        IsVisible = _viewModel.CurrentApp.AppWidthDataBaseNotGeneric.SelectedUser.IsLoggedIn;
                    });
                }

            };
            // Sets the starting visibility, since the handler above only runs when IsLoggedIn
            // changes later.
            IsVisible = _viewModel.CurrentApp.AppWidthDataBaseNotGeneric.SelectedUser.IsLoggedIn;

            Grid headerGrid = ViewHelper.GetDetailHeaderLabelLayout(new Binding() { Source = SharedVisualConstants.UserImageSource, }, SharedStrings.Profile, true);
            TopStack.Children.Add(headerGrid);

            TopStack.Children.Add(userDataGrid);
            // The fixed 38-unit first column matches the 38-unit image height used in AddUserData,
            // so icons line up with their values.
            userDataGrid.ColumnDefinitions = new ColumnDefinitionCollection() { new ColumnDefinition() { Width = 38 }, new ColumnDefinition() { Width = GridLength.Star } };
            AddUserData(SharedVisualConstants.EmailGrayImageSource, SharedVisualConstants.SelectedUserLoginBinding);
            AddUserData(SharedVisualConstants.PhoneGrayImageSource, SharedVisualConstants.SelectedUserPhoneNumberBinding);
            AddUserData(SharedVisualConstants.PositionGrayImageSource, SharedVisualConstants.SelectedUserCountryBinding);

            var stackKeepLogin = new StackLayout() { Margin = new Thickness(0, 8, 0, 8) };
            ViewHelper.AddSingleSwitchAndLabel(stackKeepLogin, SharedStrings.KeepLoggedIn,
                ViewHelper.GetBinding(ComProtocolConfig.Instance, nameof(ComProtocolConfig.Instance.KeepUserLoggedIn)),
                _viewModel.KeepUserLoggedChangedCommand, new Thickness(0), null);
            TopStack.Children.Add(stackKeepLogin);

            var otherUsersStack = new StackLayout { Padding = 10, BackgroundColor = SharedVisualConstants.MostTransparentColor, };
            var anotherDeviceUsersLabel = new Label() { Text = SharedStrings.AnotherUsersOfTheDevice, };
            var otherUsersInnerStack = new StackLayout();
            // Passes AddUserItem as the factory for each user's row, two lambdas that add rows to
            // and remove them from otherUsersInnerStack, and the current AnotherUsers items; the
            // out action is kept for later refreshes.
            var listAnotherUsersOfDevice = new MyListView<UserModelApplication>(AddUserItem,
                view => otherUsersInnerStack.Children.Add(view),
                _viewModel.CurrentApp.AppWidthDataBaseNotGeneric.SelectedUser.AnotherUsers.Items, view => otherUsersInnerStack.Children.Remove(view),
                out var action);
            otherUsersStack.Children.Add(anotherDeviceUsersLabel);
            otherUsersStack.Children.Add(otherUsersInnerStack);

            TopStack.Children.Add(otherUsersStack);

            // The whole other-users section is bound to the admin flag, so non-admins never see
            // it.
            otherUsersStack.SetBinding(IsVisibleProperty, SharedVisualConstants.SelectedUserIsAdminBinding);

            _viewModel.CurrentApp.AppSpecificData.AppPropertyChangedHandlerNotGen.UsersOfSelectedUserChangedEventHandler += (sender, models) =>
            {
                // Passes the new user collection to the list's refresh action so its rows match
                // the latest data.
                action(models);
            };

            var butAddUser = new WrapButton()
            {
                Style = SharedVisualConstants.ButtonStyle,
                Text = SharedStrings.AddUserOfThisDevice,
                Command = _viewModel.AddAnotherUserCommand,
            };
            butAddUser.SetBinding(IsVisibleProperty, SharedVisualConstants.SelectedUserIsAdminBinding);
            TopStack.Children.Add(butAddUser);


            TopStack.Children.Add(new WrapButton
            {
                Text = SharedStrings.EditMyProfile,
                Command = _viewModel.EditUserCommand,
                Style = SharedVisualConstants.ButtonStyle
            });

            // The parameter is the SelectedUser object as it was when the view was built, so this
            // button always acts on that instance.
            TopStack.Children.Add(new WrapButton
            {
                Text = SharedStrings.RemoveMeFromTheDevice,
                Command = ConnectCommands.RemoveUserFromDeviceCommand,
                CommandParameter = _viewModel.CurrentApp.AppWidthDataBaseNotGeneric.SelectedUser,
                Style = SharedVisualConstants.ButtonStyle
            });

            TopStack.Children.Add(new WrapButton
            {
                Text = SharedStrings.DeleteMyProfile,
                Command = _viewModel.DeleteSelectedUserCommand,
                Style = SharedVisualConstants.ButtonStyle
            });
            TopStack.Children.Add(new WrapButton
            {
                Style = SharedVisualConstants.ButtonStyle,
                Text = SharedStrings.Logout,
                Command = _viewModel.LogoutCommand,

            });

            TopStack.Children.Add(new ContentView { HeightRequest = 2, BackgroundColor = SharedVisualConstants.GreyColorElementsAndUnselected, Margin = new Thickness(0, 5, 0, 30) });

            // The last binding turns UsersDevicesCount into a bool through a converter: 2 devices
            // give true and 1 gives false.
            ViewHelper.AddLabelAndNavigator(TopStack, SharedStrings.Device, ViewHelper.GetBinding(_viewModel.CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice, "Name"),
                _viewModel.SelectDevicePressedCommand, SharedVisualConstants.PickWhiteImageSource, SharedVisualConstants.WhiteColor, ViewHelper.GetBinding(_viewModel.CurrentApp.AppWidthDataBaseNotGeneric.SelectedUser, nameof(UserModelApplication.UsersDevicesCount), new FunctionsConverter<int, bool> { ConvertValueFunc = i => i > 1 }));
        }

        /// <summary>
        /// Adds one row to userDataGrid, with the icon in column 0 and a label bound to dataBinding
        /// in column 1, then moves userDataRow on so the next call uses a fresh row.
        /// </summary>
        void AddUserData(ImageSource imageSource, Binding dataBinding)
        {
            View imageView = new Image() { Source = imageSource, HeightRequest = 38 };
            var labelWithValue = new Label { VerticalOptions = LayoutOptions.Center };
            labelWithValue.SetBinding(Label.TextProperty, dataBinding);
            ViewHelper.AddElementToGrid(imageView, userDataGrid, userDataRow, 0);
            ViewHelper.AddElementToGrid(labelWithValue, userDataGrid, userDataRow++, 1);
        }
        /// <summary>
        /// Builds the row for one other user: icon, bound login and an Unpair button in three
        /// columns, the last sized to its content.
        /// </summary>
        View AddUserItem(UserModelApplication arg)
        {
            var innerGrid = new Grid();
            innerGrid.ColumnDefinitions = new ColumnDefinitionCollection() { new ColumnDefinition() { Width = 38 }, new ColumnDefinition() { Width = GridLength.Star }, new ColumnDefinition() { Width = GridLength.Auto } };
            var userImageView = new Image { Source = SharedVisualConstants.UserImageSource, HeightRequest = 38 };
            ViewHelper.AddElementToGrid(userImageView, innerGrid, 0, 0);

            var userNameLabel = new Label() { Style = SharedVisualConstants.LabelWhiteStyle };
            userNameLabel.SetBinding(Label.TextProperty, ViewHelper.GetBinding(arg, nameof(UserModelApplication.Login)));
            ViewHelper.AddElementToGrid(userNameLabel, innerGrid, 0, 1);

            var unpairUserButton = new WrapButton() { Text = SharedStrings.Unpair, Style = SharedVisualConstants.ButtonStyle };
            ViewHelper.AddElementToGrid(unpairUserButton, innerGrid, 0, 2);
            // Uses the same command as the Remove me button, but with the listed user as
            // parameter, so it unpairs that user rather than the signed-in one.
            unpairUserButton.Command = ConnectCommands.RemoveUserFromDeviceCommand;
            unpairUserButton.CommandParameter = arg;

            return innerGrid;
        }

        /// <summary>
        /// Runs on every navigation to this view, whether going forward or back.
        /// </summary>
        public void OnNavigatedTo(bool isNavigatingBack)
        {
            // The null-conditional call skips the refresh if no view model was set.
            _viewModel?.ActualiseFcmButtonsVisibility();
            // Forces the children to be measured again, since the rows and visibility may have
            // changed while the view was hidden.
            UpdateChildrenLayout();
        }

        /// <summary>
        /// Left empty; returning to the same view needs no refresh.
        /// </summary>
        public void OnNavigatedToTheSame()
        {
        }

        /// <summary>
        /// Left empty; leaving the view needs no cleanup, and its event handlers stay subscribed.
        /// </summary>
        public void OnNavigatedFrom(bool isNavigatingBack)
        {
        }
    }
}
