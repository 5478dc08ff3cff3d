using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using Xunit;

namespace UnitTests.Apps
{
    /// <summary>
    /// The account jobs of the PT32 app, each from the app's start on the phone stand-in, against a
    /// web server stand-in of the test's own (named in the phone's data folder, so its accounts
    /// outlive a restart of the app) and the device stand-in.
    /// </summary>
    public class Pt32AccountTests : CloudTestBase
    {
        // First start: the user already uses the device and logs in.
        private static string[] LogIn(string login, string password) => new[]
        {
            "tap I already use the device", "type 0 " + login, "type 1 " + password, "tap Login",
        };

        [Fact]
        public void RegistersWithEmailVerificationFromTheFirstStart()
        {
            string shown = Phone().Run("pt32",
                "tap I bought a new device", "tap USING WiFi", "type 0 127.0.0.1", "type 1 $DEVICE_PORT", "tap OK",
                "wait Connect to another network", "tap Connect to another network", "wait Home", "tap Home", "tap Next",
                "wait Advanced settings", "tap Next", "wait Yes", "tap Yes", "type 0 Living room", "tap OK",
                "wait I do not have an account", "tap I do not have an account", "wait Password verify",
                "type Email anna@example.com", "type 1 password1", "type 2 password1", "type 3 123456789", "type 4 CZ",
                "touch 0 0.5 0.5", "touch 1 0.5 0.5", "tap Register",
                // Not yet verified: the app mails again on Resend; the user opens the mail's link.
                "wait Confirm your email", "tap OK", "wait Resend email", "tap Resend email", "wait Confirm your email",
                "mail", "tap OK", "wait settings.png", "tap settings.png", "tap Profile", "wait Logout");
            Assert.Contains("Your account is not activated", shown);
            // The "mail" command prints the link, then "->", then the opened page's text without
            // tags, so this proves the confirmation link was followed.
            Assert.Contains("-> Your account is verified", shown);
            // No account was seeded here, so the outbox holds only the app's two mails: the
            // registration's and the one sent on Resend.
            Assert.Equal(2, Directory.GetFiles(_cloud.OutboxFolder).Length);
            // Screens print one field per line, so the profile's email, phone and country appear
            // joined by newlines.
            Assert.Contains("anna@example.com\n123456789\nCZ", Last(shown));
            Assert.Contains("Living room", Last(shown));
            // Any app error line anywhere in the run fails the test, not only on the last screen.
            Assert.DoesNotContain("! app error", shown);
            // The server has the device the app read over the connection, paired with the new account.
            JsonElement anna = Post("/api/Auth/login", new { UserName = "anna@example.com", Password = "password1" });
            // The lookup uses the bearer token from the server's own login, not the app's session.
            string devices = Get("/api/UsersDevices/" + anna.GetProperty("Id").GetInt32(), anna.GetProperty("AuthToken").GetString());
            Assert.Contains("\"Name\":\"Living room\",\"UniqueIdentifier\":" + DeviceNumber, devices);
        }

        [Fact]
        public void LogsInKeepsTheUserLoggedInAtTheNextStartAndLogsOut()
        {
            // The out token is discarded; the app logs in with the password.
            Account("anna@example.com", "password1", out _, "Living room");
            // The same PhoneRun is run twice, so both starts share one data folder and the stored
            // login.
            PhoneRun phone = Phone();
            string first = phone.Run("pt32", "tap I already use the device", "type 0 anna@example.com", "type 1 password1",
                "touch 0 0.5 0.5", "tap Login", "wait settings.png");
            // The next start logs in by itself; Logout leaves the login form.
            Assert.Contains("\nLiving room\n", Last(first));
            // This second start types no credentials; reaching settings.png shows the saved
            // session was used.
            string next = phone.Run("pt32", "wait settings.png", "tap settings.png", "tap Profile", "wait Logout", "tap Logout", "wait Forgot password");
            Assert.Contains("Profile\nanna@example.com\n", next);
            // After logout the login form keeps the email in entry 0.
            Assert.Contains("Entry 0: \"anna@example.com\"  (Login)", Last(next));
            Assert.Contains("[Login]", Last(next));
        }

        [Fact]
        public void EditsTheUser()
        {
            Account("anna@example.com", "password1", out _, "Living room");
            string shown = Phone().Run("pt32", Steps(LogIn("anna@example.com", "password1"), ToProfile,
                "tap Edit my profile", "type 1 987654321", "type 2 SK", "tap Save changes", "wait Logout"));
            // Entries 1 and 2 on the edit form are the phone number and country, as the new
            // profile screen shows.
            Assert.Contains("Profile\nanna@example.com\n987654321\nSK\n", Last(shown));
        }

        [Fact]
        public void ChangesThePassword()
        {
            // One PhoneRun again, so the second start finds the changed password on the same
            // server.
            Account("anna@example.com", "password1", out _, "Living room");
            PhoneRun phone = Phone();
            // The device's connection ends first, so that its toast cannot hide the answer's.
            string change = phone.Run("pt32", Steps(LogIn("anna@example.com", "password1"), ToProfile, "gone (busy)", "sleep 3500",
                "tap Edit my profile", "tap Change profile password", "type 3 password2", "tap OK", "wait OK"));
            Assert.Contains("Change password", change);
            Assert.Contains("\nOK\n", Last(change));
            // The second start begins on the login form; the old password must fail before the new
            // one succeeds.
            string next = phone.Run("pt32", "type 0 anna@example.com", "type 1 password1", "tap Login", "wait Incorrect login",
                "type 1 password2", "tap Login", "wait settings.png");
            Assert.Contains("Incorrect login or password.", next);
            Assert.Contains("Living room", Last(next));
        }

        [Fact]
        public void DeletesTheAccount()
        {
            Account("anna@example.com", "password1", out _, "Living room");
            // After deletion, logging in with the old credentials must be refused.
            string shown = Phone().Run("pt32", Steps(LogIn("anna@example.com", "password1"), ToProfile,
                "tap Delete my profile", "tap OK", "wait Forgot password", "type 0 anna@example.com", "type 1 password1", "tap Login", "wait Incorrect"));
            // Checked against the whole output, because the confirmation dialog is gone by the
            // last screen.
            Assert.Contains("Are you sure you want to delete an account", shown);
            Assert.Contains("[Login]", Last(shown));
            Assert.Contains("Incorrect login or password.", Last(shown));
        }

        [Fact]
        public void AddsAnotherUserToTheDevice()
        {
            Account("anna@example.com", "password1", out _, "Living room");
            // Bob registers inside the app; "mail" opens his confirmation link before the profile
            // is opened again.
            string shown = Phone().Run("pt32", Steps(LogIn("anna@example.com", "password1"), ToProfile,
                "tap Add the user of this device", "tap I do not have an account", "wait Password verify",
                "type Email bob@example.com", "type 1 password3", "type 2 password3", "type 3 555", "type 4 SK",
                "touch 0 0.5 0.5", "touch 1 0.5 0.5", "tap Register", "wait Confirm your email", "mail", "tap OK", ToProfile));
            Assert.Contains("Other users of this device\nbob@example.com\n[Unpair]", Last(shown));
        }

        [Fact]
        public void RemovesAUserFromTheDevice()
        {
            // Bob is created first, without a device, so that his id can be passed to Anna's
            // Account call, which pairs both users with Living room.
            int bob = Account("bob@example.com", "password3", out _);
            Account("anna@example.com", "password1", out _, "Living room", bob);
            string shown = Phone().Run("pt32", Steps(LogIn("anna@example.com", "password1"), ToProfile, "tap Unpair", "tap OK", "wait OK"));
            // The whole output must hold the list with Bob, and the last screen the list without
            // him.
            Assert.Contains("Other users of this device\nbob@example.com\n[Unpair]", shown);
            Assert.Contains("Other users of this device\n[Add the user of this device]", Last(shown));
        }

        [Fact]
        public void PicksAndSwitchesTheDevice()
        {
            int anna = Account("anna@example.com", "password1", out string token, "Living room");
            // A second device, number 320002 (DeviceNumber + 1), is paired with Anna only, so the
            // app offers a choice at login.
            Device(token, "Cottage", DeviceNumber + 1, anna);
            string shown = Phone().Run("pt32", Steps(LogIn("anna@example.com", "password1"), "wait Cottage", "tap Living room", ToProfile,
                // The switch first ends the session with the current device: that can take over one wait.
                "tap Living room", "tap Cottage", "wait Cottage  (tap)", "wait Cottage  (tap)"));
            // The pick list appears right after login, before any device is chosen.
            Assert.Contains("Pick device\nLiving room  (tap)\nCottage  (tap)", shown);
            Assert.Contains("Device  (tap)\nCottage  (tap)", Last(shown));
        }

        [Fact]
        public void RenamesTheDevice()
        {
            int anna = Account("anna@example.com", "password1", out string token, "Living room");
            string shown = Phone().Run("pt32", Steps(LogIn("anna@example.com", "password1"), "wait settings.png", "tap settings.png", "tap About device",
                "wait Serial Number", "tap edit.png", "type \"Name your device\" Kitchen", "tap OK", "wait Kitchen"));
            Assert.Contains("Name\nKitchen", Last(shown));
            // The rename must reach the server, as seen in Anna's device list fetched with her
            // token.
            Assert.Contains("\"Name\":\"Kitchen\"", Get("/api/UsersDevices/" + anna, token));
        }

        [Fact]
        public void ChangesTheAppLanguage()
        {
            Account("anna@example.com", "password1", out _, "Living room");
            PhoneRun phone = Phone();
            string first = phone.Run("pt32", Steps(LogIn("anna@example.com", "password1"), "wait settings.png", "tap settings.png", "tap About device",
                "wait Serial Number", "pick 0 Česky"));
            Assert.Contains("Picker 0:  = Česky", Last(first));
            // The app's texts change at its next start.
            string next = phone.Run("pt32");
            Assert.Contains("Začněte ovládat své zařízení", next);
            Assert.Contains("[Přihlásit se]", next);
        }

        /// <summary>
        /// The commands that open the profile screen, reused by several tests.
        /// </summary>
        private static readonly string[] ToProfile = { "wait settings.png", "tap settings.png", "tap Profile", "wait Logout" };

        /// <summary>Commands and lists of commands, in order.</summary>
        private static string[] Steps(params object[] steps) => steps.SelectMany(x => x as string[] ?? new[] { (string)x }).ToArray();
    }
}
