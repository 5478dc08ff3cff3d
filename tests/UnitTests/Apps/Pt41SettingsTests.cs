using System.IO;
using System.Linq;
using Xunit;

namespace UnitTests.Apps
{
    /// <summary>
    /// PT41 jobs from the app's start on the stand-ins, the phone connected to the controller
    /// locally over TCP: constant settings, service mode, operation time and its reset, about
    /// device, export and import, network set-up of the Wi-Fi module and the timers' polling.
    /// `device KEY` lines show what the controller stand-in holds after the app wrote to it.
    /// </summary>
    public class Pt41SettingsTests
    {
        private static readonly string[] Connect =
        {
            "wait I already use the device", "tap I already use the device", "tap Control localy", "type Name Reg1", "tap OK",
            "type 0 127.0.0.1", "type 1 $DEVICE_PORT", "tap OK", "wait Connected",
        };

        // Disconnect and connect again (the app reads the controller's data on connecting).
        private static readonly string[] Reconnect = { "tap connect.png", "sleep 2000", "tap connect.png", "wait Port", "tap OK", "sleep 4000" };

        // The stand-in's service password is 1234; the app opens the constant settings once it is in.
        private static readonly string[] ServiceMode = { "tap settings.png", "tap Start service mode", "type 0 1234", "tap OK", "wait Reset operating time" };

        private static string Run(PhoneRun phone, params string[][] steps) => phone.Run("pt41", steps.SelectMany(x => x).ToArray());

        private static string Run(params string[][] steps) => Run(new PhoneRun(), steps);

        private static string After(string screen, string marker) => screen.Substring(screen.LastIndexOf(marker));

        [Fact]
        public void ChangesTheConstantSettingsInServiceModeAndResetsTheController()
        {
            string screen = Run(Connect, ServiceMode, new[]
            {
                "touch 0 0.85 0.5", "drag 1 0.3 0.5 0.6 0.5", "drag 2 0.05 0.5 0.2 0.5", "drag 4 0.44 0.5 0.9 0.5", "drag 5 0.1 0.5 0.3 0.5",
                "drag 6 0.5 0.5 0.7 0.5", "drag 7 0.4 0.5 0.8 0.5", "touch 8 0.5 0.5", "tap save.png", "sleep 2000",
                "device D34D", "device D456", "device CD4E", "device C854", "device C84D", "device CB54", "device C856", "device CE52", "screen",
                "touch 3 0.85 0.5", "drag 4 0.3 0.5 0.9 0.5", "tap save.png", "sleep 1500", "device D049",
                "tap Execute", "tap Yes", "sleep 2000", "device D456",
            }, Reconnect, new[] { "device D456" }, ServiceMode, new[] { "screen" });

            // Summer mode, downturn 26.5°, minimum 10°, hysteresis 0.9°, 2 min, correction +2.2°
            // (100 + tenths), valve/boiler hysteresis 4 min (x2), pump by the current unit ('A').
            string saved = After(screen, "! device D34D");
            foreach (string register in new[] { "D34D = 01", "D456 = 35", "CD4E = 14", "C854 = 09", "C84D = 02", "CB54 = 7A", "C856 = 08", "CE52 = 41" })
            {
                Assert.Contains("! device " + register + "\n", saved);
            }
            Assert.Contains("Downturn\n26.5°", saved);
            Assert.Contains("IsToggled=True", saved);
            // PI regulation: its interval of 20 min.
            Assert.Contains("! device D049 = 14\n", saved);
            Assert.Contains("Do you really want to restore the factory settings of the connected device", screen);
            // The reset controller has its first downturn again, and the next connection reads it
            // instead of sending the app's settings back.
            string reconnected = After(screen, "Do you really want");
            Assert.Contains("! device D456 = 10\n", reconnected);
            Assert.Contains("Geting data from device", reconnected);
            Assert.DoesNotContain("! device D456 = 35", reconnected);
            Assert.Contains("Downturn\n8.0°", After(screen, "[Reset operating time]"));
        }

        [Fact]
        public void ShowsTheOperationTimeOfAZoneAndResetsIt()
        {
            string screen = Run(Connect, new[] { "device advance 3" }, Reconnect, new[] { "tap Zone 1", "wait Operating time", "screen" },
                ServiceMode, new[] { "tap Reset operating time", "tap save.png", "sleep 1000", "back", "back", "wait Operating time" }, Reconnect, new[] { "screen" });

            // Zone 1 (19° all day) cools to 17° and heats again within the three hours.
            string read = After(screen.Substring(0, screen.LastIndexOf("[Reset operating time]")), "Operating time:");
            Assert.StartsWith("Operating time:\n", read);
            Assert.DoesNotContain("Operating time:\n0 h. 0 min.", read);
            Assert.Contains("Operating time:\n0 h. 0 min.\n", After(screen, "Operating time:"));
            // The app reads the times back right after the reset, before the next connection.
            string reset = After(screen, "[Reset operating time]");
            Assert.Contains("Operating time:\n0 h. 0 min.\n", reset.Substring(0, reset.IndexOf("Port")));
            Assert.Contains("Zone 1", After(screen, "Operating time:"));
        }

        [Fact]
        public void AboutDeviceShowsTheNetworkDataAndSetsTheLanguages()
        {
            string screen = Run(Connect, new[]
            {
                "tap settings.png", "tap About device", "wait Actualize", "tap Actualize", "wait 02-00-00-41-00-01",
                "pick 1 English", "sleep 1000", "device CC47", "pick 0 Česky", "wait Language of app will be changed after restarting app",
            });

            string about = After(screen, "---- MainPage");
            Assert.Contains("Serial Number\n410001\n", about);
            Assert.Contains("MAC address\n02-00-00-41-00-01\nSSID\nHome\n", about);
            Assert.Contains("App version\n2.3.0\n", about);
            Assert.Contains("! device CC47 = 02\n", screen);
            // The app's language: a toast says it changes at the next start.
            Assert.DoesNotContain("! the screen does not show", screen);
        }

        [Fact]
        public void ExportMailsTheDataAndImportBringsItBackToTheController()
        {
            var phone = new PhoneRun();
            string screen = Run(phone, Connect, new[]
            {
                "tap settings.png", "tap About device", "wait Actualize", "tap Export", "wait OK", "back",
                "tap Constants settings", "wait Downturn", "drag 1 0.3 0.5 0.6 0.5", "tap save.png", "sleep 1500", "device D456", "back",
                "tap About device", "wait Actualize", "file export.json", "tap Import", "wait Confirmation", "tap OK", "sleep 3000", "device D456",
                "back", "tap Constants settings", "wait Downturn", "screen",
            });

            Assert.Single(Directory.GetFiles(Path.Combine(phone.DataFolder, "mail"), "*-export.json"));
            Assert.Contains("! device D456 = 35\n", screen);
            // The exported downturn (15°) is back in the app and on the controller.
            Assert.Contains("! device D456 = 1E\n", After(screen, "Confirmation"));
            Assert.Contains("Downturn\n15.0°", After(screen, "---- MainPage"));
        }

        [Fact]
        public void NetworkSetUpFromTheSettingsJoinsTheModuleToTheNetworkAndConnectsAgain()
        {
            string screen = Run(Connect, new[]
            {
                "tap settings.png", "tap Network configuration", "wait App will disconnect", "tap OK", "wait USING WiFi", "tap USING WiFi",
                "type 0 127.0.0.1", "type 1 $DEVICE_PORT", "tap OK", "wait Start AP mode", "tap Connect to another network", "wait Ethernet",
                "tap WiFi", "wait Networks found", "tap Home", "tap Next", "wait Enter the password", "type 0 secret123", "tap Next",
                "wait Do you want", "tap No", "wait IP address", "tap OK", "wait Connect to the same network", "tap OK", "sleep 3000",
                "tap settings.png", "wait Profile", "screen", "tap Start service mode", "type 0 1234", "tap OK", "wait Reset operating time",
            });

            Assert.Contains("Device is connected to network Home\n", screen);
            Assert.Contains("Do you want to control the device over the internet?", screen);
            // Connected again over the home network, the controller's data read: service mode opens.
            Assert.Contains("[Reset operating time]", After(screen, "---- MainPage"));
            Assert.DoesNotContain("\n! ", screen);
        }

        [Fact]
        public void ThePollReadsTheZonesTemperaturesEveryFortyFiveSeconds()
        {
            string screen = Run(Connect, new[] { "screen", "device advance 2", "sleep 47000", "screen" });

            // Right after connecting (the app's data went to the controller) no zone has a reading yet.
            string first = screen.Substring(0, screen.IndexOf("! device advance"));
            Assert.Contains("Zone 1\n19.0°\n/\n!\n", After(first, "---- MainPage"));
            string polled = After(screen, "---- MainPage");
            Assert.Matches(@"Zone 1\n19\.0°\n/\n\d+\.\d°\n", polled);
            Assert.DoesNotContain("/\n!\n", polled);
        }
    }
}
