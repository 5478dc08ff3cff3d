using System;
using System.IO;
using System.Linq;
using WebModels.Enums;
using Xunit;

namespace UnitTests.Apps
{
    /// <summary>
    /// PT32 jobs from the app's start on the stand-ins: the network set-up of the device's Wi-Fi
    /// module, geofencing, about device, export and import, and the push registration. Accounts
    /// live on a web server stand-in of the test's own, named in the phone's data folder.
    /// </summary>
    public class Pt32NetworkGeofenceTests : CloudTestBase
    {
        [Fact]
        public void GeofenceSettingsGoToTheServerAndLeavingAndComingHomeSwitchTheThermostat()
        {
            int user = Account("eva@example.com", "password1", out string token, "Home PT32");
            string shown = Phone().Run("pt32",
                "tap I already use the device", "type 0 eva@example.com", "type 1 password1", "tap Login",
                // Once the connection's toast has run out, so that its timer hides no later toast ("Location saved").
                "wait settings.png", "wait Connected", "sleep 3500", "tap settings.png", "wait Geofence", "tap Geofence", "wait Set current position",
                "type 0 1",
                // Home is where the phone is when the user sets the position: the thermostat hears "at home".
                "position 50.0755 14.4378", "tap Set current position", "tap OK", "wait Location saved",
                "wait Geofence deactivated for Home PT32",
                "touch 2 0.5 0.5", "tap Save", "wait Activate geofence", "tap Activate geofence", "wait Deactivate geofence",
                // The app's own pending sends go out first; then 2.7 km away (radius 1 km): away;
                // 60 m from home: home again.
                "sleep 3000", "position 50.1000 14.4378", "wait Geofence activated for Home PT32", "device 0002",
                "position 50.0760 14.4378", "wait Geofence deactivated for Home PT32", "device 0002",
                // By hand: away, at the geofence temperature (18.0 °C), sent as the user leaves the view.
                "tap Away", "back", "sleep 1500", "device 0002");

            Assert.Contains("Location saved", shown);
            // Away: the status with the geofence flag (config b4); home: without it.
            string away = After(shown, "(notification) Geofence: Geofence activated for Home PT32");
            Assert.StartsWith("! device 0002 = 01 11 ", After(away, "", "! device 0002"));
            string home = After(away, "(notification) Geofence: Geofence deactivated for Home PT32");
            Assert.StartsWith("! device 0002 = 01 01 ", After(home, "", "! device 0002"));
            Assert.StartsWith("! device 0002 = 01 11 24", shown.Substring(shown.LastIndexOf("! device 0002")));
            Assert.DoesNotContain("! the screen does not show", shown);
            string devices = Get("/api/UsersDevices/" + user, token);
            Assert.Contains("\"Radius\":1", devices);
            Assert.Contains("\"Latitude\":50.0755", devices);
            Assert.Contains("\"IsUsingGeofence\":true", devices);
        }

        [Fact]
        public void NetworkSetUpOverTcpFindsNetworksSetsStaticAddressApAndJoinsTheNetwork()
        {
            var screen = new PhoneRun().Run("pt32",
                "tap I bought a new device", "tap USING WiFi", "type 0 127.0.0.1", "type 1 $DEVICE_PORT", "tap OK",
                "wait Start AP mode", "gone (busy)", "tap Connect to another network", "wait Networks found", "tap Home", "tap Next",
                "wait Enter the password", "tap Advanced settings", "wait Configure AP mode", "gone (busy)",
                "pick 1 Manual", "type 1 192.168.1.50", "type 3 192.168.1.1", "type 4 192.168.1.2", "tap Save settings to the module", "gone (busy)", "device B77D",
                "tap Configure AP mode", "wait PT32_AP", "screen", "type 0 MyThermostat", "tap Start AP mode", "wait OK", "gone (busy)", "device B78C", "device B778",
                "back", "wait Configure AP mode", "back", "wait Enter the password", "type 0 secret123", "tap Next",
                "wait Do you want", "tap No", "type Name MyPt", "tap OK", "wait IP address", "device B781", "device B782", "device B778",
                // The module left the set-up link on joining: the app connects to it on the network and reads its data
                // (once the earlier toasts' timers have run out, so that none hides the new "Connected").
                "sleep 3500", "tap OK", "wait Connect to the same network", "tap OK", "wait Connected", "gone (busy)", "screen",
                "tap settings.png", "tap Start service mode", "type 0 1234", "tap OK", "wait Service worker name");

            // The module's settings are read once the link is up, its scan lists the networks in reach.
            Assert.Contains("Device is connected to network Home\n", screen);
            Assert.Contains("Neighbour", screen);
            // Static address: the module stores the DNS server as typed and echoes it.
            Assert.Contains("! device B77D = C0 A8 01 02", screen);
            Assert.DoesNotContain("DNS server\nEntry 4: \"192.168.1.1\"", screen);
            // The AP settings show the module's AP name; the new one goes to the module.
            Assert.Contains("Entry 0: \"PT32_AP\"", screen);
            Assert.Contains("! device B78C = 4D 79 54 68 65 72 6D 6F 73 74 61 74", screen);
            // The module started its access point: the app said OK, and the join turned the type back to Wi-Fi.
            Assert.Contains("! device B778 = 03\n", screen);
            Assert.Contains("! device B778 = 01\n", screen);
            // The module joined Home with that password: the app asks for the device's address on that network.
            int choice = screen.LastIndexOf("Do you want to control the device over the internet?");
            Assert.True(choice > 0);
            Assert.Contains("IP address", screen.Substring(choice));
            Assert.Contains("! device B781 = 48 6F 6D 65\n", screen);
            Assert.Contains("! device B782 = 73 65 63 72 65 74 31 32 33\n", screen);
            // Connected again: the status shows the room's temperature from the device (19.5° at the start), and service mode opens.
            Assert.Matches(@"ActualTemp=19\.[5-9]°", After(screen, "! device B778 = 01"));
            Assert.Contains("Service worker name", Last(screen));
            Assert.DoesNotContain("! app error", screen);
            Assert.DoesNotContain("! the screen does not show", screen);
            Assert.DoesNotContain("! no ", screen);
        }

        [Fact]
        public void NetworkSetUpOverTcpCancelledAtTheDeviceAddressLeavesTheAppFree()
        {
            var screen = new PhoneRun().Run("pt32",
                "tap I bought a new device", "tap USING WiFi", "type 0 127.0.0.1", "type 1 $DEVICE_PORT", "tap OK",
                "wait Start AP mode", "gone (busy)", "tap Connect to another network", "wait Networks found", "tap Home", "tap Next",
                "wait Enter the password", "type 0 secret123", "tap Next", "wait Do you want", "tap No", "type Name MyPt", "tap OK",
                "wait IP address", "tap Cancel", "gone (busy)");

            // Cancelling the address dialog ends the set-up without leaving the busy overlay over the app.
            Assert.DoesNotContain("! the screen still shows '(busy)'", screen);
            Assert.DoesNotContain("! app error", screen);
        }

        [Fact]
        public void NetworkSetUpOverUsbOnADesktopJoinsAnotherNetwork()
        {
            // The set-up over the USB cable is offered on a desktop only.
            var screen = new PhoneRun().Run("pt32 desktop",
                "tap I bought a new device", "tap USING USB", "wait Start AP mode", "gone (busy)", "tap Connect to another network",
                "wait Networks found", "tap Neighbour", "tap Next", "wait Enter the password", "type 0 other456", "tap Next",
                "wait Do you want", "device B781", "device B782");

            Assert.Contains("Device is connected to network Home\n", screen);
            Assert.Contains("! device B781 = 4E 65 69 67 68 62 6F 75 72\n", screen);
            Assert.Contains("! device B782 = 6F 74 68 65 72 34 35 36\n", screen);
            Assert.DoesNotContain("! the screen does not show", screen);
        }

        [Fact]
        public void AboutDeviceShowsNetworkDataTestsTheRelayAndReadsAndResetsTheActiveTime()
        {
            Account("eva@example.com", "password1", out _, "Home PT32");
            string shown = Phone().Run("pt32",
                "tap I already use the device", "type 0 eva@example.com", "type 1 password1", "tap Login",
                "wait settings.png", "tap settings.png", "wait About device", "tap About device", "wait Serial Number",
                // The first transfer after login ends before the module is asked.
                "gone (busy)", "tap Actualize", "wait 02-00-00-32-00-01", "tap Test relay",
                // Hours pass: the boiler runs whenever the room cools below the set temperature.
                "device advance 6", "tap Actualize operating hour of boiler", "sleep 1000",
                "tap Reset operating hour of boiler", "sleep 1000");

            string about = Last(shown);
            Assert.Contains("IP address\n127.0.0.1\n", about);
            Assert.Contains("MAC address\n02-00-00-32-00-01\nSSID\nHome\n", about);
            Assert.Contains("Version of firmware\n11.0A\n", about);
            Assert.Matches("Operating hour of boiler\n0[1-5]:[0-5][0-9]\n", shown);
            Assert.Contains("Operating hour of boiler\n00:00\n", about);
            Assert.DoesNotContain("! app error", shown);
        }

        [Fact]
        public void ExportMailsTheDataAndImportSendsAFileToTheDevice()
        {
            var phone = new PhoneRun();
            phone.Run("pt32", "tap I already use the device", "tap Control localy", "type Name MyPt", "tap OK",
                "wait IP address", "type 0 127.0.0.1", "type 1 $DEVICE_PORT", "tap OK", "wait Connected",
                "tap settings.png", "wait About device", "tap About device", "wait Serial Number", "tap Export", "wait OK");
            string outbox = Path.Combine(phone.DataFolder, "mail");
            Assert.Contains("Attachment: ", File.ReadAllText(Directory.GetFiles(outbox, "*.txt").Single()));
            string exported = File.ReadAllText(Directory.GetFiles(outbox, "*export.json").Single());
            Assert.Contains("\"Name\":\"Program 1\"", exported);

            // A backup made on another phone, where program 1 has another name.
            File.WriteAllText(Path.Combine(phone.DataFolder, "backup.json"), exported.Replace("\"Program 1\"", "\"Imported 1\""));
            string import = phone.Run("pt32", "tap Control localy", "tap MyPt", "wait IP address", "type 1 $DEVICE_PORT", "tap OK",
                "wait Connected", "tap settings.png", "wait About device", "tap About device", "wait Serial Number",
                "file backup.json", "tap Import", "wait OK", "sleep 2000", "device program 1", "back", "back", "wait settings.png");

            Assert.Contains("! device program 1 = 01 00 49 6D 70 6F 72 74 65 64 20 31 ", import);
            Assert.Contains("Imported 1  (tap)", Last(import));
        }

        [Fact]
        public void LoginRenewsThePushRegistrationOfThisPhone()
        {
            // The PT32 app shows no push buttons; at login it renews the token that this phone registered before.
            Account("eva@example.com", "password1", out string token, "Home PT32");
            Post("/api/Fcm/AddUpdate", new { DeviceIdentifier = "phonehost-0001", FcmToken = "old-token", AppType = (int)AppType.WifiDevicesWithoutThermometer }, token);
            Phone().Run("pt32", "tap I already use the device", "type 0 eva@example.com", "type 1 password1", "tap Login", "wait settings.png", "sleep 1000");

            string login = Post("/api/Auth/login", new { UserName = "eva@example.com", Password = "password1" }).ToString();
            Assert.Contains("phonehost-push-token-0001", login);
            Assert.DoesNotContain("old-token", login);
        }

        /// <summary>What the run showed after the marker (from the next occurrence of START when given).</summary>
        private static string After(string shown, string marker, string start = null)
        {
            Assert.Contains(marker, shown);
            string rest = shown.Substring(shown.IndexOf(marker) + marker.Length);
            if (start != null)
            {
                Assert.Contains(start, rest);
                rest = rest.Substring(rest.IndexOf(start));
            }
            return rest;
        }

        [Fact]
        public void TheListOfAllDevicesShowsEachDevicesTemperaturesAndOpensOne()
        {
            int user = Account("eva@example.com", "password1", out string token, "Home PT32");
            Device(token, "Cottage", 320009, user);

            string shown = Phone().Run("pt32",
                "tap I already use the device", "type 0 eva@example.com", "type 1 password1", "tap Login",
                "wait Pick device", "tap All", "wait °C", "screen", "tap Home PT32", "wait settings.png");

            // The thermostat answers over MQTT with its set and measured temperatures; the cottage does not answer.
            Assert.Contains("Home PT32\n", shown);
            Assert.True(System.Text.RegularExpressions.Regex.IsMatch(shown, "[0-9.]+°C/"), shown);
            Assert.Contains("Cottage", shown);
            Assert.DoesNotContain("! the screen does not show", shown);
            Assert.DoesNotContain("! app error", shown);
        }
    }
}
