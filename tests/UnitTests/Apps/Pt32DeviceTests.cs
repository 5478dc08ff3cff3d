using System.Linq;
using Xunit;

namespace UnitTests.Apps
{
    /// <summary>
    /// PT32 thermostat jobs from the app's start on the stand-ins, the phone connected to the
    /// device locally over TCP ("Control localy", the address and port typed in): loading, status,
    /// programs, day detail, holiday, constants and service mode. `device KEY` lines show what the
    /// device stand-in holds after the app wrote to it.
    /// </summary>
    public class Pt32DeviceTests
    {
        /// <summary>A first start without an account: name the device, give its address, connect.</summary>
        internal static readonly string[] ConnectLocally =
        {
            "wait I already use the device", "tap I already use the device", "tap Control localy", "type Name Therm1", "tap OK",
            "wait IP address", "type 0 127.0.0.1", "type 1 $DEVICE_PORT", "tap OK", "wait Connected",
        };

        /// <summary>Reads the device's identity (type, firmware) as the network configuration does, then Settings.</summary>
        internal static readonly string[] ReadIdentity =
        {
            "tap settings.png", "tap Network configuration", "wait Device is connected to server", "back", "wait Start service mode",
        };

        internal static readonly string[] EnterServiceMode = { "tap Start service mode", "type 0 1234", "tap OK", "wait Boiler maintenance" };

        /// <summary>Runs the steps; every one of them must have been done (no "! why not" but the device lines).</summary>
        internal static string Run(string app, params string[][] steps)
        {
            string screen = new PhoneRun().Run(app, steps.SelectMany(x => x).ToArray());
            Assert.DoesNotContain(screen.Split('\n'), line => line.StartsWith("! ") && !line.StartsWith("! device "));
            return screen;
        }

        /// <summary>The text after the last line that starts with the marker (the screen from there on).</summary>
        internal static string After(string screen, string marker) => screen.Substring(screen.LastIndexOf(marker));

        [Fact]
        public void ConnectsLocallyOverTcpAndLoadsTheThermostat()
        {
            string screen = Run("pt32", ConnectLocally, new[] { "device program 9", "device 0002", "screen" });

            // A first connection sends the app's data to the device, programs and settings with it.
            Assert.Contains("Sending data to device", screen);
            // Program 1 (auto) keeps 19° all day; the room is at 19.5°.
            string loaded = After(screen, "! device 0002");
            Assert.Contains("[SKCanvasView in CircularTempSlider] 0: Value=19, ActualTemp=19.5°", loaded);
            Assert.Contains("Program 1  (tap)", loaded);
            Assert.Contains("! device program 9 = 09 00 50 72 6F 67 72 61 6D 20 39", screen);
            Assert.Contains("! device 0002 = 01 01 ", screen);
        }

        [Fact]
        public void SetsTemperatureModeAndProgramOnTheStatusScreen()
        {
            string screen = Run("pt32gsm", ConnectLocally, ReadIdentity, new[]
            {
                "back", "wait Program 1", "touch 1 0.5 0.5", "touch 0 0.85 0.79", "touch 0 0.85 0.79", "sleep 3000", "device 0002", "screen",
                "touch 1 0.68 0.5", "sleep 1000", "device 0002",
                "touch 1 0.32 0.5", "tap Program 1", "tap Program 3", "sleep 1000", "device 0002", "screen", "touch 1 0.68 0.5",
                "tap settings.png", "tap Constants settings", "wait Summer mode", "touch 5 0.5 0.5", "tap save.png", "sleep 1000", "device D34D",
                "back", "back", "sleep 1000", "screen",
                "tap settings.png", "tap Constants settings", "wait Summer mode", "touch 5 0.5 0.5", "tap save.png", "sleep 1000", "device D34D",
                "back", "back", "sleep 1000", "screen",
            });

            // Manual, then plus twice (0.5° a press): the device gets 22° (x2) in manual mode.
            Assert.Contains("! device 0002 = 01 00 2C", screen);
            Assert.Contains("Value=22, ActualTemp=19.5°", screen);
            Assert.Contains("[SKCanvasView in ImagesStaticPicker] 1: SelectedIndex=1", screen);
            // Off sends no temperature; auto with program 3 picked from the sheet.
            Assert.Contains("! device 0002 = 01 00 00", screen);
            Assert.Contains("! device 0002 = 03 01 ", screen);
            string last = After(screen, "! device 0002 = 03");
            Assert.Contains("SelectedIndex=0", last);
            Assert.Contains("Program 3  (tap)", last);
            // Summer mode, switched on among the constants of this model, shows on the status screen.
            Assert.Contains("! device D34D = 01\n", screen);
            Assert.Contains("SpecialCenterText=Summer mode\n[SKCanvasView in ImagesStaticPicker] 1: SelectedIndex=3", After(screen, "! device D34D = 01"));
            // Summer mode, entered while off, ends in off again.
            Assert.Contains("SpecialCenterText=Off\n[SKCanvasView in ImagesStaticPicker] 1: SelectedIndex=2", After(screen, "! device D34D = 00"));
        }

        [Fact]
        public void RenamesAndCopiesAWeeklyProgram()
        {
            string screen = Run("pt32", ConnectLocally, new[]
            {
                "touch 2 0.5 0.5", "wait Sun", "tap Program 2", "tap edit.png", "type 0 Kitchen", "tap OK", "sleep 1000", "device program 2",
                "tap copyZone.png", "touch 8 0.5 0.5", "tap OK", "sleep 1000", "device program 3", "screen",
            });

            Assert.Contains("! device program 2 = 02 00 4B 69 74 63 68 65 6E 20", screen);
            Assert.Contains("Kitchen  (tap)", After(screen, "! device program 3"));
            // The page's title follows the rename.
            Assert.Contains("Image back.png  (tap)\nKitchen\n", After(screen, "! device program 3"));
            // Program 3 keeps its name and takes the days of program 2 (23:50, 19°).
            Assert.Contains("! device program 3 = 03 00 50 72 6F 67 72 61 6D 20 33 20 20 20 20 20 20 20 17 32 17 32 26", screen);
        }

        [Fact]
        public void EditsAnEntryOfADayAndCopiesTheDay()
        {
            string screen = Run("pt32", ConnectLocally, new[]
            {
                "touch 2 0.5 0.5", "wait Sun", "tap Program 3", "touch 0 0.5 0.5", "wait Program 3 - Mo",
                "drag 3 0.5 0.5 0.6 0.5", "tap save.png", "sleep 1000", "device program 3",
                "tap copyDay.png", "touch 9 0.5 0.5", "tap OK", "sleep 1000", "device program 3",
            });

            // The first entry of Monday (05:00) goes from 21° to 25°.
            Assert.Contains("05:00  (tap)\n[SKCanvasView in StepSlider`1] 3: Value=25", screen);
            Assert.Contains("20 05 00 17 32 32 06 00 17 32 24", screen);
            // Copied onto Tuesday: Monday's six entries are followed by the same first entry.
            Assert.Contains("15 00 17 32 24 05 00 17 32 32 06 00", After(screen, "! device program 3"));
        }

        [Fact]
        public void PlansAHoliday()
        {
            string screen = Run("pt32", ConnectLocally, new[]
            {
                "tap settings.png", "tap Holiday", "wait Holiday start", "touch 0 0.15 0.5", "pick 1 2030-01-05", "back", "sleep 1000", "device 0002", "screen",
            });

            Assert.Contains("LeftText=Switched on, RightText=Switched off, IsLeftSelected=True", screen);
            Assert.Contains("DatePicker 1: 05.01.2030", screen);
            // The status the device gets has the holiday bit (3) set beside auto (0).
            Assert.Contains("! device 0002 = 01 09 ", screen);
        }

        [Fact]
        public void ChangesTheConstantSettingsInServiceModeAndResetsTheDevice()
        {
            string screen = Run("pt32gsm", ConnectLocally, ReadIdentity, EnterServiceMode, new[]
            {
                "touch 9 0.5 0.5", "touch 8 0.5 0.5", "pick 0 2027-03-15", "drag 7 0.5 0.5 0.6 0.5",
                "touch 5 0.5 0.5", "touch 4 0.5 0.5", "type 0 4321", "drag 0 0.95 0.5 0.7 0.5", "touch 1 0.85 0.5", "tap save.png", "sleep 2000",
                "device CC00", "device CC4B", "device C153", "device C44D", "device C459", "device CB54",
                "device C54F", "device C553", "device CD58", "device C452", "screen",
                "tap Factory reset", "tap Yes", "sleep 2000", "device C452", "device CC00",
            });

            string saved = screen.Substring(screen.IndexOf("! device CC00"));
            // Keyboard PIN 4321 and lock, summer time, maintenance 03/2027, correction +1.1° (100 +
            // tenths), odd/even week, early start, maximum 28.5°, PI regulation. (Summer mode: the
            // status test.)
            foreach (string register in new[] { "CC00 = 04 03 02 01", "CC4B = 01", "C153 = 01", "C44D = 03", "C459 = 1B",
                "CB54 = 6F", "C54F = 01", "C553 = 01", "CD58 = 39", "C452 = 50" })
            {
                Assert.Contains("! device " + register + "\n", saved);
            }
            Assert.Contains("28.5°", saved);
            Assert.Contains("Proportionality zone", saved);
            Assert.Contains("Do you really want to restore the factory settings", screen);
            // The reset device has its first settings again.
            Assert.Contains("! device C452 = 48\n", screen);
            Assert.Contains("! device CC00 = 01 02 03 04\n", screen);
        }

        [Fact]
        public void SetsTheAveragedTemperaturesAndTheServiceWorkerOfAPt59Thermostat()
        {
            string screen = Run("pt32", ConnectLocally, ReadIdentity, EnterServiceMode, new[]
            {
                "pick 0 AUTO summer mode", "drag 7 0.1 0.5 0.9 0.5", "type 0 Dvorak", "type 1 777123456", "tap save.png", "sleep 2000",
                "device CC59", "device D34A", "device D354", "screen",
            });

            // The averaged temperatures belong to the AUTO summer mode only.
            Assert.DoesNotContain("Average temp", screen.Substring(0, screen.IndexOf("Picker 0:  = Normal mode")));
            Assert.Contains("Average temp for switching to heating mode", screen);
            Assert.Contains("Average temperature for switching to summer mode\n21.5°", screen);
            Assert.Contains("! device CC59 = 2B\n", screen);
            Assert.Contains("! device D34A = 44 76 6F 72 61 6B 20 20 20 20\n", screen);
            Assert.Contains("! device D354 = 07 07 07 01 02 03 04 05 06 20 20 20\n", screen);
            Assert.Contains("Entry 1: \"777123456\"", After(screen, "! device D354"));
        }

        [Fact]
        public void EntersServiceModeChangesThePasswordAndStopsUsingIt()
        {
            string screen = Run("pt32", ConnectLocally, new[]
            {
                "tap settings.png", "tap Start service mode", "type 0 9999", "tap OK", "sleep 1000", "device D350", "screen",
                "tap Start service mode", "type 0 1234", "tap OK", "wait Regulation type", "back", "wait Change service password",
                "tap Change service password", "type 0 5678", "tap OK", "sleep 1000", "device D350",
                "tap Not use service password", "sleep 1000", "device D350", "screen",
            });

            // A wrong password leaves the app out of service mode.
            string refused = After(screen, "! device D350 = 31 32 33 34 20 20");
            refused = refused.Substring(0, refused.IndexOf("Service password"));
            Assert.Contains("[Start service mode]", refused);
            Assert.DoesNotContain("[Change service password]", refused);
            Assert.Contains("! device D350 = 35 36 37 38 20 20\n", screen);
            Assert.Contains("! device D350 = 2D 2D 2D 2D 20 20\n", screen);
            string last = After(screen, "! device D350 = 2D");
            Assert.Contains("[Change service password]", last);
            Assert.DoesNotContain("[Not use service password]", last);
        }
    }

    /// <summary>
    /// The OpenTherm jobs of the PT32 app on the OpenTherm thermostat stand-in (pt32ot.json), whose
    /// type the app learns when it reads the device's identity.
    /// </summary>
    public class Pt32OpenthermTests
    {
        private static string Run(params string[][] steps) => Pt32DeviceTests.Run("pt32ot", new[] { Pt32DeviceTests.ConnectLocally, Pt32DeviceTests.ReadIdentity }.Concat(steps).ToArray());

        [Fact]
        public void ShowsTheBoilerDataAndSetsTheHotWater()
        {
            string screen = Run(new[]
            {
                "tap OpenTherm info", "tap Actualize", "sleep 2000", "screen",
                "touch 0 0.85 0.5", "drag 1 0.5 0.5 0.9 0.5", "tap save.png", "sleep 1000", "device 0002", "screen",
            });

            Assert.Contains("Water pressure in the boiler\n1.5 BAR", screen);
            Assert.Contains("Average outdoor temperature\n4.0°", screen);
            // Hot water on at 35°: the status the device gets carries it as a fourth byte (x2).
            Assert.Contains("Desired DHW temp\n35.0°", screen);
            Assert.Matches("! device 0002 = 01 01 [0-9A-F]{2} 46\n", screen);
        }

        [Fact]
        public void ChangesTheOpenthermConstantsInServiceMode()
        {
            string screen = Run(Pt32DeviceTests.EnterServiceMode, new[]
            {
                "back", "tap OpenTherm settings", "wait Building isolation",
                "drag 0 0.8 0.5 0.7 0.5", "pick 0 Ferolli", "pick 1 Good", "touch 1 0.5 0.5", "tap save.png", "sleep 2000",
                "device D558", "device D44F", "device D442", "device CB43", "screen",
            });

            // Heating water up to 62°, Ferolli boiler, good insulation, equitherm curve 1.
            Assert.Contains("ShownLowValue=30, ShownHighValue=62", screen);
            Assert.Contains("Equitherm curve number", screen);
            Assert.Contains("! device D558 = 3E\n! device D44F = 03\n! device D442 = 03\n! device CB43 = 01\n", screen);
        }

        [Fact]
        public void ShowsABoilerErrorAndItsHistory()
        {
            string screen = Run(Pt32DeviceTests.EnterServiceMode, new[]
            {
                "back", "device advance 200", "tap OpenTherm info", "tap Actualize", "wait E022",
                "tap Error history", "wait x022", "back", "back", "back", "sleep 1000", "screen", "tap alert.png", "wait Actualize",
            });

            // Eight days on, the boiler's pressure fell under 0.8 bar: error 22, kept in its history.
            Assert.Matches("\\d\\d\\.\\d\\d\\.20\\d\\d \\d\\d:\\d\\d\\nx022\\n", screen);
            // Back on the status screen the error number blinks beside an alert icon.
            string main = Pt32DeviceTests.After(screen, "x022");
            Assert.Contains("OT +\nE022\n", main);
            // Its icon leads to the boiler's data, where the error stands too.
            Assert.Contains("Water pressure in the boiler\n0.7 BAR", Pt32DeviceTests.After(main, "Image alert.png  (tap)"));
        }
    }
}
