using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;
using WebModels.Enums;
using WebServer;
using Xunit;

namespace UnitTests.Apps
{
    /// <summary>
    /// App tests against a web server stand-in of the test's own (named in the phone's data folder,
    /// so its accounts outlive a restart of the app), with the accounts a user made before.
    /// </summary>
    public abstract class CloudTestBase : IDisposable
    {
        // The device stand-in (stubs/Devices/pt32.json): a PT32WIFI2 with firmware 17.10 (as the app keeps it: major in the low byte).
        protected const int DeviceNumber = 320001;
        protected const string DeviceMqttPassword = "Qm7Tx2Lp";
        protected const uint DeviceFirmware = 10 << 8 | 17;

        protected readonly CloudWebServer _cloud = CloudWebServer.Start(0, Path.Combine(Path.GetTempPath(), "outbox-" + Guid.NewGuid().ToString("N")));
        private readonly HttpClient _http = new HttpClient();

        public void Dispose()
        {
            _http.Dispose();
            _cloud.Stop();
        }

        /// <summary>A phone whose app talks to this test's web server.</summary>
        protected PhoneRun Phone()
        {
            var phone = new PhoneRun();
            Directory.CreateDirectory(phone.DataFolder);
            File.WriteAllLines(Path.Combine(phone.DataFolder, "webserver"), new[] { _cloud.BaseUrl, _cloud.OutboxFolder });
            return phone;
        }

        /// <summary>The screen shown last.</summary>
        protected static string Last(string shown) => shown.Substring(shown.LastIndexOf("---- "));

        // ---- the web server's accounts as a user made them before (register, verify, pair the device)

        /// <summary>A verified account; with a device name, its user registers the device stand-in and pairs it with itself and the other users.</summary>
        protected int Account(string login, string password, out string token, string deviceName = null, params int[] otherUsers)
        {
            Post("/api/Auth/registerIdentity", new { Login = login, Password = password, Country = "CZ", PhoneNumber = "123456789" });
            Post("/api/Auth/sendConfirmEmail", login);
            string mail = Directory.GetFiles(_cloud.OutboxFolder).OrderBy(x => x).Last();
            _http.GetStringAsync(File.ReadAllLines(mail).First(x => x.StartsWith("http"))).GetAwaiter().GetResult();
            JsonElement user = Post("/api/Auth/login", new { UserName = login, Password = password });
            token = user.GetProperty("AuthToken").GetString();
            int id = user.GetProperty("Id").GetInt32();
            if (deviceName != null)
            {
                Device(token, deviceName, DeviceNumber, otherUsers.Prepend(id).ToArray());
            }
            return id;
        }

        /// <summary>Registers a PT32 by the token's user (its admin) and pairs the users with it.</summary>
        protected void Device(string token, string name, int number, params int[] userIds)
        {
            JsonElement device = Post("/api/Device", new
            {
                UniqueIdentifier = number, DeviceType = (int)DeviceType.PT32WIFI2, MqttPass = DeviceMqttPassword, Name = name, FirmwareVersion = DeviceFirmware,
            }, token);
            int deviceId = device.GetProperty("DeviceId").GetInt32();
            foreach (int userId in userIds)
            {
                Post("/api/UserDevices/Register", new { UserId = userId, DeviceId = deviceId }, token);
            }
        }

        protected string Get(string path, string token)
        {
            var request = new HttpRequestMessage(HttpMethod.Get, _cloud.BaseUrl + path);
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            return _http.Send(request).Content.ReadAsStringAsync().GetAwaiter().GetResult();
        }

        protected JsonElement Post(string path, object body, string token = null)
        {
            var request = new HttpRequestMessage(HttpMethod.Post, _cloud.BaseUrl + path) { Content = JsonContent.Create(body) };
            if (token != null)
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }
            HttpResponseMessage reply = _http.Send(request);
            Assert.True(reply.IsSuccessStatusCode, path + ": " + reply.StatusCode);
            return reply.Content.ReadFromJsonAsync<JsonElement>().GetAwaiter().GetResult();
        }
    }
}
