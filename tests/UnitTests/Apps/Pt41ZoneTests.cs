using System.Linq;
using Xunit;

namespace UnitTests.Apps
{
    /// <summary>
    /// PT41 zone jobs from the app's start on the stand-ins, the phone connected to the controller
    /// locally over TCP ("Control localy", address and port typed in): the zone list, zone detail,
    /// keeping temperature, programs and day detail, copies and renames. `device KEY` lines show
    /// what the controller stand-in holds after the app wrote to it (E3A7 manual temperatures x2,
    /// E3A8 flags: b0 auto, b1 manual, b2 off, b4 no priority, b7 keeping; D456 keeping x2).
    /// </summary>
    public class Pt41ZoneTests
    {
        /// <summary>A first start: name the controller, give its address and connect (the app sends its data).</summary>
        private static readonly string[] ConnectLocally =
        {
            "wait I already use the device", "tap I already use the device", "tap Control localy", "type Name Ctrl1", "tap OK",
            "wait IP address", "type 0 127.0.0.1", "type 1 $DEVICE_PORT", "tap OK", "wait Connected",
        };

        /// <summary>Disconnect and connect again: the app now reads the zones from the controller.</summary>
        private static readonly string[] Reconnect =
        {
            "tap connect.png", "wait Disconnected", "tap disconnect.png", "wait IP address", "tap OK", "wait 18.5°",
        };

        /// <summary>Zone 3's week program, then its Monday (six entries, 05:00 21° first).</summary>
        private static readonly string[] OpenMondayOfZone3 =
        {
            "tap Zone 3", "wait Temperature sensor", "touch 3 0.5 0.5", "wait Sun", "screen", "touch 0 0.5 0.5", "wait Zone 3 - Mo",
        };

        private static string Run(params string[][] steps) => new PhoneRun().Run("pt41", steps.SelectMany(x => x).ToArray());

        private static string After(string screen, string marker) => screen.Substring(screen.LastIndexOf(marker));

        [Fact]
        public void ListsTheZonesFromTheControllerAndKeepsAZoneAtTheKeepingTemperature()
        {
            string screen = Run(ConnectLocally, new[] { "screen" }, Reconnect, new[]
            {
                "screen", "tap attenuationOff.png", "tap save.png", "sleep 1500", "device E3A8",
                "tap settings.png", "tap Constants settings", "wait Downturn", "drag 1 0.33 0.5 0.45 0.5", "back", "back", "sleep 1500", "device D456", "screen",
            });

            // Before the controller is read the state is unknown (!); then each row shows the desired
            // temperature (zone 2's program keeps 19° all day), the room's (18.5°) and the mode.
            Assert.Contains("Zone 2\n19.0°\n/\n!\n AUTO", screen);
            Assert.Contains("Zone 2\n19.0°\n/\n18.5°\n AUTO\nImage attenuationOff.png", After(screen, "! device E3A8"));
            // Zones 7 and 8 drive the pump and the boiler: their rows show the operating time.
            Assert.Contains("Pump\nOperating time:\n0 h. 0 min.\nBoiler\nOperating time:\n0 h. 0 min.", After(screen, "! device E3A8"));
            // The keeping toggle of the last zone (6) sets its flag b7; the keeping temperature goes
            // from 15° to 19.5° (x2 = 27) and the zone shows it.
            Assert.Contains("! device E3A8 = 01 01 01 01 01 81 01 01 ", screen);
            Assert.Contains("! device D456 = 27", screen);
            Assert.Contains("Zone 6\n19.5°\n/\n18.5°\n AUTO\nImage attenuationOn.png", After(screen, "! device D456"));
        }

        [Fact]
        public void SetsTemperatureModeOnOffPriorityAndThermostatOfAZone()
        {
            string screen = Run(ConnectLocally, new[]
            {
                "tap settings.png", "tap Start service mode", "type 0 1234", "tap OK", "wait Downturn", "back", "back",
                "tap Zone 2", "wait Temperature sensor",
                "touch 2 0.05 0.3", "touch 5 0.5 0.5", "touch 0 0.85 0.79", "touch 0 0.85 0.79", "touch 6 0.5 0.5", "touch 4 0.05 0.3", "screen",
                "back", "sleep 1500", "device E3A7", "device E3A8", "screen",
            });

            // No priority, manual (18° from the app, plus twice: 19°), switched off, thermostat.
            Assert.Contains("Manu\nThermostat\nNo priority", screen);
            Assert.Contains("CircularTempSlider] 0: Value=19", screen);
            Assert.Contains("HugeSwitch] 6: IsOn=True", screen);
            Assert.Contains("! device E3A7 = 24 26 24 ", screen);
            Assert.Contains("! device E3A8 = 01 16 01 ", screen);
            // The controller's answer keeps the thermostat: its row has no temperatures.
            Assert.Contains("Zone 2\nZone 3", After(screen, "! device E3A8"));
        }

        [Fact]
        public void EditsTheTemperatureAndTimeOfAnEntryInTheWeekProgram()
        {
            string screen = Run(ConnectLocally, OpenMondayOfZone3, new[]
            {
                "drag 1 0.5 0.5 0.6 0.5", "tap 06:00", "drag 7 0.5 0.6 0.5 0.4", "tap ok.png", "tap save.png", "sleep 1500", "device program 3", "screen",
            });

            // The week shows the zones (not the pump and boiler) and seven days; Monday's first
            // entry goes from 21° to 25°, its second from 06:00 to 08:00.
            Assert.Contains("Zone 6  (tap)\nMo\n[SKCanvasView in XYTimeGraph] 0", screen);
            Assert.Contains("05:00  (tap)\n[SKCanvasView in StepSlider`1] 1: Value=25\n25.0°  (tap)\n08:00", After(screen, "! device program 3"));
            Assert.Contains("! device program 3 = 03 00 5A 6F 6E 65 20 33 20 20 20 20 20 20 20 20 20 20 05 00 17 32 32 08 00 17 32 24 0C 00", screen);
        }

        [Fact]
        public void CopiesADayAndTheWholeProgramOfAZone()
        {
            string screen = Run(ConnectLocally, OpenMondayOfZone3, new[]
            {
                "tap copyDay.png", "touch 11 0.5 0.5", "tap OK", "sleep 1000", "tap Saturday", "wait Zone 3 - Sat", "screen", "back", "wait Sun",
                "tap copyZone.png", "touch 7 0.5 0.5", "tap OK", "sleep 1000", "device program 1",
            });

            // Zone 3's Monday onto its Saturday (shown when Saturday is picked), then zone 3's week onto
            // zone 1 (which keeps its name): six days of Monday's entries and Sunday's two.
            int title = screen.IndexOf("Zone 3 - Sat");
            Assert.True(title > 0, screen);
            Assert.Contains("06:00  (tap)", screen.Substring(screen.LastIndexOf("---- ", title), title - screen.LastIndexOf("---- ", title)));
            string monday = "05 00 17 32 2A 06 00 17 32 24 0C 00 17 32 28 10 00 17 32 2A 12 00 17 32 2C 15 00 17 32 24";
            Assert.Contains("! device program 1 = 01 00 5A 6F 6E 65 20 31 20 20 20 20 20 20 20 20 20 20 "
                + string.Join(" ", Enumerable.Repeat(monday, 6)) + " 07 00 17 32 2A 15 00", screen);
        }

        [Fact]
        public void RenamesAZoneAndTheDevice()
        {
            var phone = new PhoneRun();
            string screen = phone.Run("pt41", ConnectLocally.Concat(new[]
            {
                "tap Zone 3", "wait Temperature sensor", "tap edit.png", "type 0 Kitchen", "tap OK", "sleep 1000", "device program 3", "back",
                "tap settings.png", "tap About device", "wait Serial Number", "tap edit.png", "type 0 Home41", "tap OK", "sleep 500", "back", "back", "screen",
            }).ToArray());

            Assert.Contains("! device program 3 = 03 00 4B 69 74 63 68 65 6E 20", screen);
            Assert.Contains("About device\nName\nHome41", screen);
            Assert.Contains("Zone 2\n19.0°\n/\n!\n AUTO\nImage attenuationOff.png  (tap)\nKitchen\n", After(screen, "About device\nName\nHome41"));

            // The next start lists the device under its new name only.
            string next = phone.Run("pt41", "wait Control localy", "tap Control localy", "wait Home41", "screen");
            Assert.Contains("Home41  (tap)", next);
            Assert.DoesNotContain("Ctrl1", next);
        }
    }
}
