/*
 * Builds the profile editing screen as a vertical stack: a header with the user image and profile
 * title, an EditUserDataView for the fields, and a row with change-password and save buttons.
 * Change-password goes through a shared command, while saving uses the view model's
 * UpdateUserCommand.
 */
using System.Runtime.CompilerServices;
using SharedProjectQuamemex.SharedCommand;
using SharedProjectQuamemex.SharedConstants;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SharedProjectQuamemex.ViewModels;
using SharedProjectQuamemex.VisualElementsNoSkiaEfModels;
using SharedProjectQuamemex.VisualElementsNoSkiaEfModels.ViewGenerators;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.Helpers;

namespace SharedProjectQuamemex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditUserView : StackLayout
    {

        #region Properties
        EditUserViewModel _viewModel;
        #endregion

        #region Constructors

        public EditUserView()
        {
            InitializeComponent();

            // Cast after InitializeComponent. Any BindingContext that is not an EditUserViewModel
            // throws here, and a null one fails when CurrentApp is read below.
            _viewModel = (EditUserViewModel)BindingContext;

            Grid header = ViewHelper.GetDetailHeaderLabelLayout(new Binding { Source = SharedVisualConstants.UserImageSource }, SharedStrings.Profile, true);

            Children.Add(header);

            EditUserDataView userDataView = new EditUserDataView(false, true, false);

            Children.Add(userDataView);


            // CommandParameter captures the selected user at construction rather than through a
            // binding, so picking another user later still passes the original object.
            WrapButton changePasswordButton = new WrapButton()
            {
                Text = SharedStrings.ChangeProfilePassword,
                Style = SharedVisualConstants.ButtonStyle,
                Command = SharedCommand.ConnectCommands.ChangePasswordCommand,
                CommandParameter = _viewModel.CurrentApp.AppWidthDataBaseNotGeneric.SelectedUser,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };

            // StartAndExpand and EndAndExpand on the two buttons push them to opposite ends of
            // this horizontal row.
            StackLayout buttonStack = new StackLayout() { Orientation = StackOrientation.Horizontal };

            WrapButton saveUserButton = new WrapButton()
            {
                Text = SharedStrings.SaveChanges,
                Command = _viewModel.UpdateUserCommand,
                Style = SharedVisualConstants.BlueButtonStyle,
                HorizontalOptions = LayoutOptions.EndAndExpand
            };

            buttonStack.Children.Add(changePasswordButton);
            buttonStack.Children.Add(saveUserButton);
            Children.Add(buttonStack);
        }

        #endregion
    }
}
