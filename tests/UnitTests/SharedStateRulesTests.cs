using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Devices;
using PhoneHost;
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.Helpers.NavigationHelpers;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.Views;
using SharedProjectQuamemex.Views.PartViews;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;
using SQLite;
using Xamarin.Forms;
using Xunit;

namespace UnitTests
{
    /// <summary>
    /// The PT32 app on the phone stand-in, in this test process, with its device on the USB link:
    /// the configuration rows, the title and the navigation read Application.Current and the
    /// app's repositories, and there is one App a process. Tests that need it share it in one
    /// collection, so they run one after another.
    /// </summary>
    public sealed class RunningPt32App : IDisposable
    {
        public const string Collection = "running PT32 app";

        public RunningPt32App()
        {
            DataFolder = Path.Combine(Path.GetTempPath(), "rules-" + Guid.NewGuid().ToString("N"));
            Phone.DataFolder = DataFolder;
            Device = Program.StartStandIns("pt32");
            Phone = Phone.Start(() => new Pt32WifiMqtt.App(new UsbDataSenderLink(Device.UsbLink)));
            Assert.True(WaitUntil(() => Phone.Run(() => App.IsDbReady && App.NavigationManager?.CurrentlyShownItem != null)), "the app did not start");
        }

        public string DataFolder { get; }
        public RunningDevice Device { get; }
        public Phone Phone { get; }
        public Pt32WifiMqtt.App App => (Pt32WifiMqtt.App)Phone.App;

        /// <summary>The app's database as a second connection sees it (what the next start loads).</summary>
        public T Reload<T>() where T : ConfigBase, new()
        {
            var connection = new SQLiteConnection(Path.Combine(DataFolder, "pt32Wfi.db"), storeDateTimeAsTicks: true);
            try
            {
                return Phone.Run(() => connection.Table<T>().First());
            }
            finally
            {
                connection.Close();
            }
        }

        public static bool WaitUntil(Func<bool> condition, int timeoutMs = 10000)
        {
            DateTime end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            while (!condition())
            {
                if (DateTime.UtcNow > end)
                {
                    return false;
                }
                Thread.Sleep(50);
            }
            return true;
        }

        /// <summary>The views under the element (on the main thread).</summary>
        public static IEnumerable<Element> Descendants(Element element)
        {
            foreach (var child in ((IElementController)element).LogicalChildren)
            {
                yield return child;
                foreach (var descendant in Descendants(child))
                {
                    yield return descendant;
                }
            }
        }

        public void Dispose()
        {
            Program.DeviceStandIns?.Stop();
            Program.WebServer?.Stop();
        }
    }

    // Run after the parallel tests: the app's work here would slow the phones of the PhoneRun
    // tests, whose first screen waits on the phone going idle.
    [CollectionDefinition(RunningPt32App.Collection, DisableParallelization = true)]
    public class RunningPt32AppCollection : ICollectionFixture<RunningPt32App>
    {
    }

    [Collection(RunningPt32App.Collection)]
    public class SharedStateRulesTests
    {
        private readonly RunningPt32App _app;

        public SharedStateRulesTests(RunningPt32App app)
        {
            _app = app;
        }

        [Fact]
        public void ConfigurationRowsAreSavedOnChangeAndReloaded()
        {
            string ssid = "net-" + Guid.NewGuid().ToString("N").Substring(0, 6);
            _app.Phone.Run(() =>
            {
                ComProtocolConfig.Instance.TempCorrection = 1.5;
                SharedConfig.Instance.LastLoggedUserName = "rules@example.test";
                WifiEtherConfig.Instance.Ssid = ssid;
            });
            Assert.True(RunningPt32App.WaitUntil(() =>
                _app.Reload<ComProtocolConfig>().TempCorrection == 1.5
                && _app.Reload<SharedConfig>().LastLoggedUserName == "rules@example.test"
                && _app.Reload<WifiEtherConfig>().Ssid == ssid), "a changed row was not saved");
        }

        [Fact]
        public void CountersAreSavedAfterATransferSoTheNextConnectionSeesTheSameData()
        {
            var app = _app.App;
            var device = _app.Device.Device;
            // The phone on the device's USB cable: connect, the first transfer, then disconnect
            // (which reads the counters once more, after the app's own writes).
            _app.Phone.Run(() => { _ = app.DataSenderManager.Connect(false, false, app.UsbDataSender); });
            Assert.True(RunningPt32App.WaitUntil(() => _app.Phone.Run(() => ComProtocolConfig.Instance.IsAnyDeviceConnected && !app.AppWidthDataBaseNotGeneric.IsTransferingInitialData
                && ComProtocolConfig.Instance.Counter != 0 && ComProtocolConfig.Instance.Counter == app.AppWidthDataBaseNotGeneric.BaseCounterTmpLoadedFromDevice), 30000),
                "the transfer did not end with the device's counter saved");
            _app.Phone.Run(() => { _ = app.DataSenderManager.Disconnect(true); });
            Assert.True(RunningPt32App.WaitUntil(() => _app.Phone.Run(() => !ComProtocolConfig.Instance.IsAnyDeviceConnected), 30000), "the app did not disconnect");

            var expected = (device.BaseCounter, device.ProgramCounter, device.ConstantsCounter);
            Assert.True(RunningPt32App.WaitUntil(() =>
            {
                var saved = _app.Reload<ComProtocolConfig>();
                return (saved.Counter, saved.ProgramCounter, saved.ConstantsCounter) == expected;
            }), "the device's counters were not saved");
        }

        [Fact]
        public void TheTitleNamesTheShownViewAndTheBackStackKeepsOneEntryAView()
        {
            var app = _app.App;
            _app.Phone.Run(() =>
            {
                var navigation = app.NavigationManager;
                navigation.BackToRoot();
                Assert.Equal(1, navigation.BackNavigationItemsCount);
                Type root = navigation.CurrentlyShownItem.TypeOfMainView;
                // The first start's view has no title.
                Assert.Equal(typeof(AppStartedForFirstTimeView), root);
                Assert.Equal("", TitleShown());

                navigation.NavigateToView(typeof(ServerRegisterView));
                Assert.Equal(SharedStrings.Register, TitleShown());
                // The same item again, or another item with the same main view on one column,
                // adds no entry.
                navigation.NavigateToView(new NavigationItem(typeof(ServerRegisterView)));
                navigation.NavigateToView(new NavigationItem(typeof(HaveAccountView), typeof(ServerRegisterView), false));
                Assert.Equal(2, navigation.BackNavigationItemsCount);

                navigation.NavigateToView(typeof(HaveAccountView));
                Assert.Equal(3, navigation.BackNavigationItemsCount);
                // Replacing the top: going back skips the replaced view.
                navigation.NavigateToView(typeof(UserProfileView), true);
                Assert.Equal(3, navigation.BackNavigationItemsCount);
                Assert.Equal(SharedStrings.Profile, TitleShown());
                Assert.True(navigation.IsViewInBackStack(typeof(ServerRegisterView)));
                Assert.False(navigation.IsViewInBackStack(typeof(HaveAccountView)));

                navigation.GoBack(true);
                Assert.Equal(typeof(ServerRegisterView), navigation.CurrentlyShownItem.TypeOfMainView);
                Assert.Equal(SharedStrings.Register, TitleShown());
                navigation.NavigateToView(typeof(HaveAccountView));
                navigation.BackToRoot();
                Assert.Equal(root, navigation.CurrentlyShownItem.TypeOfMainView);
                // The root stays.
                navigation.GoBack(true);
                Assert.Equal(1, navigation.BackNavigationItemsCount);
                Assert.Equal("", TitleShown());
            });
        }

        // The title line of the top bar.
        private string TitleShown()
        {
            var topStack = RunningPt32App.Descendants(_app.App.MainPage).OfType<AlternativeTopStack>().Single();
            return RunningPt32App.Descendants(topStack).OfType<Label>().Single().Text ?? "";
        }
    }
}
