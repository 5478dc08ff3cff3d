/*
 * Runs UserModelApplication.Validate on each row's request and checks the four error flags it
 * leaves on the model along with its return value.
 */
using SharedProjectQuamemex.QuamemexModels;
using WebModels.Dtos.Requests;
using Xunit;

namespace UnitTests
{
    /// <summary>The rules of the account jobs that run without an App.</summary>
    public class AccountRulesTests
    {
        /// <summary>
        /// The rows expect an empty phone to pass but "12a" to fail, a login without @ to fail, and
        /// a null password and blank country to raise their own flags.
        /// </summary>
        [Theory]
        // login, password, country, phone -> the error flags set (login, password, country, phone)
        [InlineData("anna@example.com", "password1", "CZ", "+420 123 456", false, false, false, false)]
        [InlineData("anna@example.com", "password1", "CZ", "", false, false, false, false)]
        [InlineData("anna.example.com", "password1", "CZ", "123", true, false, false, false)]
        [InlineData("", "passwor", "CZ", "123", true, true, false, false)]
        [InlineData("anna@example.com", null, " ", "12a", false, true, true, true)]
        public void RegistrationDataIsCheckedFieldByField(string login, string password, string country, string phone,
            bool loginError, bool passwordError, bool countryError, bool phoneError)
        {
            var user = new UserModelApplication();
            bool valid = user.Validate(new RegisterUserRequest { Login = login, Password = password, Country = country, PhoneNumber = phone });
            Assert.Equal((loginError, passwordError, countryError, phoneError), (user.IsLoginError, user.IsPasswordError, user.IsCountryError, user.IsPhoneNumberError));
            // The last row sets three flags, so Validate must return false there.
            Assert.Equal(!(loginError || passwordError || countryError || phoneError), valid);
        }
    }
}
