/*
 * Drives the PT32 app's first page through the shared RunningPt32App fixture and checks the
 * phone's text dump of the screen. In auto mode the circular slider shows the selected program's
 * temperature and a tappable program line. In manual mode it shows the stored manual temperature
 * without that line. With geofencing on, it shows the geofencing temperature and is disabled. The
 * finally block puts the shared app back, because later tests in the collection use the same app.
 */
using System.Globalization;
using System.Linq;
using Pt32WifiMqtt.Data;
using Pt32WifiMqtt.Views;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.SkiasVisuals;
using Xunit;

namespace UnitTests
{
    /// <summary>What the shared views show: the thermostat's temperature and mode. On the PT32 app of RunningPt32App (SharedStateRulesTests.cs).</summary>
    [Collection(RunningPt32App.Collection)]
    public class SharedViewRulesTests
    {
        private readonly RunningPt32App _app;

        public SharedViewRulesTests(RunningPt32App app)
        {
            _app = app;
        }

        [Fact]
        public void TheFirstPageShowsTheTemperatureOfTheModeAndTheProgramOnlyInAuto()
        {
            var phone = _app.Phone;
            var config = phone.Run(() => Pt32Config.Instance);
            // Builds the slider's line of the dump with the invariant culture, so a value such as
            // 17.5 is written with a point whatever the phone's language.
            string Temperature(double value) => "CircularTempSlider] 0: Value=" + value.ToString(CultureInfo.InvariantCulture) + ",";
            try
            {
                // Auto shows the temperature of the selected program now, manual its own one.
                double programTemp = phone.Run(() =>
                {
                    config.ManuTemp = 17;
                    _app.App.NavigationManager.NavigateToView(typeof(FirstPageGrid));
                    // Moving to index 1 and back to 0 ends on auto, with the index having changed
                    // on the way.
                    config.ImageCarouselSelectedIndex = 1;
                    config.ImageCarouselSelectedIndex = 0;
                    return Pt32SpecificData.GetInstance().AppData.SelectedProgram.ProgramTemp;
                });
                // The manual value must differ from the program's, or the auto and manual checks
                // could not tell which one is shown.
                Assert.NotEqual(17, programTemp);
                string auto = phone.Screen();
                Assert.Contains(Temperature(programTemp), auto);
                Assert.Contains("ImagesStaticPicker] 1: SelectedIndex=0", auto);
                Assert.Contains("\n" + SharedStrings.Program + "  (tap)", auto);

                // Index 1 is the manual mode.
                phone.Run(() => config.ImageCarouselSelectedIndex = 1);
                string manual = phone.Screen();
                Assert.Contains(Temperature(17), manual);
                Assert.Contains("ImagesStaticPicker] 1: SelectedIndex=1", manual);
                Assert.DoesNotContain("\n" + SharedStrings.Program + "  (tap)", manual);

                // While the phone's position sets the temperature, it shows and cannot be moved.
                phone.Run(() => ComProtocolConfig.Instance.IsGeofenceTempActivated = true);
                Assert.Contains(Temperature(config.GeofencingTemperature), phone.Screen());
                Assert.False(phone.Run(() => RunningPt32App.Descendants(_app.App.MainPage).OfType<CircularTempSlider>().Single().IsEnabled));
            }
            finally
            {
                // Resets geofencing, the mode and the navigation so the next test in the
                // collection starts from the root.
                phone.Run(() =>
                {
                    ComProtocolConfig.Instance.IsGeofenceTempActivated = false;
                    config.ImageCarouselSelectedIndex = 0;
                    _app.App.NavigationManager.BackToRoot();
                });
            }
        }
    }
}
