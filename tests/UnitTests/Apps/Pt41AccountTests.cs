using System;
using System.Text.Json;
using Xunit;

namespace UnitTests.Apps
{
    /// <summary>
    /// The account jobs in the PT41 app (the others share the PT32 path, Pt32AccountTests): from the
    /// first start through the Wi-Fi set-up of the controller's module, against a web server
    /// stand-in of the test's own and the controller stand-in (stubs/Devices/pt41.json).
    /// </summary>
    public class Pt41AccountTests : CloudTestBase
    {
        [Fact]
        public void RegistersWithEmailVerificationLogsInAndListsTheController()
        {
            string shown = Phone().Run("pt41",
                "tap I bought a new device", "tap USING WiFi", "type 0 127.0.0.1", "type 1 $DEVICE_PORT", "tap OK",
                "wait Connect to another network", "tap Connect to another network", "wait Ethernet", "tap WiFi", "wait Networks found",
                "tap Home", "tap Next", "wait Enter the password", "type 0 secret123", "tap Next",
                "wait Do you want", "tap Yes", "type 0 Living room", "tap OK",
                "wait I do not have an account", "tap I do not have an account", "wait Password verify",
                "type Email anna@example.com", "type 1 password1", "type 2 password1", "type 3 123456789", "type 4 CZ",
                "touch 0 0.5 0.5", "touch 1 0.5 0.5", "tap Register", "wait Confirm your email", "mail", "tap OK", "wait Connected",
                "tap settings.png", "tap Profile", "wait Logout", "tap Logout", "wait Forgot password",
                "type 0 anna@example.com", "type 1 password1", "tap Login", "wait 18.5°", "tap settings.png", "tap Profile", "wait Logout");

            Assert.Contains("-> Your account is verified", shown);
            // Logged in again, the app reads the zones over the broker and lists the controller.
            Assert.Contains("Zone 1\n19.0°\n/\n18.5°\n AUTO", shown);
            string last = Last(shown);
            Assert.Contains("Profile\nanna@example.com\n123456789\nCZ\n", last);
            Assert.Contains("Device  (tap)\nLiving room  (tap)", last);
            Assert.DoesNotContain("! app error", shown);
            // The server has the controller the app read, as a PT41 (14), paired with the new account.
            JsonElement anna = Post("/api/Auth/login", new { UserName = "anna@example.com", Password = "password1" });
            string devices = Get("/api/UsersDevices/" + anna.GetProperty("Id").GetInt32(), anna.GetProperty("AuthToken").GetString());
            Assert.Contains("\"Name\":\"Living room\",\"UniqueIdentifier\":410001", devices);
            Assert.Contains("\"DeviceType\":14", devices);
        }
    }
}
