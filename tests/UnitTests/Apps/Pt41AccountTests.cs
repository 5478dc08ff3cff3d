using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;
using WebServer;
using Xunit;

namespace UnitTests.Apps
{
    /// <summary>
    /// The account jobs in the PT41 app (the others share the PT32 path, Pt32AccountTests): from the
    /// first start through the Wi-Fi set-up of the controller's module, against a web server
    /// stand-in of the test's own and the controller stand-in (stubs/Devices/pt41.json).
    /// </summary>
    public class Pt41AccountTests : IDisposable
    {
        private readonly CloudWebServer _cloud = CloudWebServer.Start(0, Path.Combine(Path.GetTempPath(), "outbox-" + Guid.NewGuid().ToString("N")));
        private readonly HttpClient _http = new HttpClient();

        public void Dispose()
        {
            _http.Dispose();
            _cloud.Stop();
        }

        [Fact]
        public void RegistersWithEmailVerificationLogsInAndListsTheController()
        {
            var phone = new PhoneRun();
            Directory.CreateDirectory(phone.DataFolder);
            File.WriteAllLines(Path.Combine(phone.DataFolder, "webserver"), new[] { _cloud.BaseUrl, _cloud.OutboxFolder });
            string shown = phone.Run("pt41",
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
            string last = shown.Substring(shown.LastIndexOf("---- "));
            Assert.Contains("Profile\nanna@example.com\n123456789\nCZ\n", last);
            Assert.Contains("Device  (tap)\nLiving room  (tap)", last);
            Assert.DoesNotContain("! app error", shown);
            // The server has the controller the app read, as a PT41 (14), paired with the new account.
            var login = new HttpRequestMessage(HttpMethod.Post, _cloud.BaseUrl + "/api/Auth/login") { Content = JsonContent.Create(new { UserName = "anna@example.com", Password = "password1" }) };
            JsonElement anna = _http.Send(login).Content.ReadFromJsonAsync<JsonElement>().GetAwaiter().GetResult();
            var list = new HttpRequestMessage(HttpMethod.Get, _cloud.BaseUrl + "/api/UsersDevices/" + anna.GetProperty("Id").GetInt32());
            list.Headers.Authorization = new AuthenticationHeaderValue("Bearer", anna.GetProperty("AuthToken").GetString());
            string devices = _http.Send(list).Content.ReadAsStringAsync().GetAwaiter().GetResult();
            Assert.Contains("\"Name\":\"Living room\",\"UniqueIdentifier\":410001", devices);
            Assert.Contains("\"DeviceType\":14", devices);
        }
    }
}
