/*
 * Builds the user form as a vertical stack in which each entry is directly followed by a red error
 * label whose visibility is bound to the matching error flag of SelectedUserForEditing. The
 * constructor flags decide which rows appear. With both password flags false the stack holds six
 * children: login, phone and country, each with its error label. With both set it holds nine,
 * since the verify entry gets no error label.
 */
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.SharedConstants;
using Xamarin.Forms;

namespace SharedProjectQuamemex.Views
{
    /// <summary>
    /// Entries of SelectedUserForEditing shared by registration and profile editing, each with the
    /// error text that UserModelApplication.Validate switches on. Callers may append more children.
    /// </summary>
    public class EditUserDataView : StackLayout
    {
        /// <param name="isPasswordVisible">Password entry, for registration; editing changes the password by its own command.</param>
        /// <param name="isLoginReadOnly">The login is the account's name and stays as it is when editing.</param>
        /// <param name="isPasswordVerifyVisible">Second password entry compared with AppWidthDataBaseNotGeneric.PasswordVerify.</param>
        public EditUserDataView(bool isPasswordVisible, bool isLoginReadOnly, bool isPasswordVerifyVisible)
        {
            Grid loginEntry = ViewHelper.GetEntryWhiteWithImage(SharedVisualConstants.SelectedUserForEditingLoginBinding, SharedVisualConstants.EmailGrayImageSource, SharedStrings.Email, imageIsSvgSource: false, isSecureTextEntry: false, password: false);
            // A read-only login stays visible and keeps showing the bound value; only typing into
            // it is blocked.
            loginEntry.IsEnabled = !isLoginReadOnly;
            AddEntryAndError(loginEntry, SharedStrings.MustBeValidEmail, SharedVisualConstants.SelectedUserForEditingIsLoginErrorBinding);
            if (isPasswordVisible)
            {
                AddEntryAndError(ViewHelper.GetEntryWhiteWithImage(SharedVisualConstants.SelectedUserForEditingPasswordBinding, SharedVisualConstants.PasswordGrayImageSource, SharedStrings.Password, imageIsSvgSource: false, isSecureTextEntry: true, password: true),
                    SharedStrings.PasswordRequirment, SharedVisualConstants.SelectedUserForEditingIsPasswordErrorBinding);
            }
            if (isPasswordVerifyVisible)
            {
                // Bound straight to the application object rather than to SelectedUserForEditing,
                // and added without an error label, so no error text ever appears under this
                // entry.
                Children.Add(ViewHelper.GetEntryWhiteWithImage(new Binding { Source = Application.Current, Path = "AppWidthDataBaseNotGeneric.PasswordVerify" }, SharedVisualConstants.PasswordGrayImageSource, SharedStrings.PasswordVerify, imageIsSvgSource: false, isSecureTextEntry: true, password: true));
            }
            AddEntryAndError(ViewHelper.GetEntryWhiteWithImage(SharedVisualConstants.SelectedUserForEditingPhoneNumberBinding, SharedVisualConstants.PhoneGrayImageSource, SharedStrings.PhoneNumber, imageIsSvgSource: false, isSecureTextEntry: false, password: false),
                SharedStrings.WrongPhoneNumber, SharedVisualConstants.SelectedUserForEditingIsPhoneNumberErrorBinding);
            AddEntryAndError(ViewHelper.GetEntryWhiteWithImage(SharedVisualConstants.SelectedUserForEditingCountryBinding, SharedVisualConstants.PositionGrayImageSource, SharedStrings.Country, imageIsSvgSource: false, isSecureTextEntry: false, password: false),
                SharedStrings.RequiredField, SharedVisualConstants.SelectedUserForEditingIsCountryErrorBinding);
        }

        /// <summary>
        /// Adds the entry first and its label second, so the error text always sits right under the
        /// field it belongs to. The label shows only while isErrorBinding yields true.
        /// </summary>
        void AddEntryAndError(View entry, string errorText, Binding isErrorBinding)
        {
            var errorLabel = new Label { Text = errorText, TextColor = SharedVisualConstants.RedColor };
            errorLabel.SetBinding(IsVisibleProperty, isErrorBinding);
            Children.Add(entry);
            Children.Add(errorLabel);
        }
    }
}
