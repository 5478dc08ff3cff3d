using System.Linq;
using System.Text;
using SharedProjectQuamemex.Helpers.ComProtocolHelpers;
using SharedProjectQuamemex.Models;
using SharedProjectQuamemex.Services;
using Xamarin.Essentials;
using Xunit;

namespace UnitTests
{
    /// <summary>
    /// Rules that the network set-up and geofencing rest on: the module's scan reply becomes the
    /// find-networks list; the phone's distance from home switches away/home with a margin.
    /// </summary>
    public class NetworkRulesTests
    {
        // One Samsung scan record: SSID [0..31] padded with 0xFF, ',' coding mask as two hex digits ',' signal digit.
        private static byte[] Record(string ssid, string coding, char signal)
        {
            var record = Enumerable.Repeat((byte)0xFF, 32).ToList();
            for (int i = 0; i < ssid.Length; i++)
            {
                record[i] = (byte)ssid[i];
            }
            record.AddRange(Encoding.ASCII.GetBytes("," + coding + "," + signal + "\0\0"));
            return record.ToArray();
        }

        [Fact]
        public void ScanRecordsBecomeNetworksWithNameSignalAndSecurity()
        {
            byte[] reply = Record("Home", "40", '4').Concat(Record("Cafe", "06", '1')).Concat(new byte[] { 1, 2, 3 }).ToArray();

            var networks = FoundNetworkParser.LoadWifiEtherListFromBytesSamsung(reply);

            Assert.Equal(new[] { "Home", "Cafe" }, networks.Select(x => x.SSID));
            Assert.Equal(new[] { 80, 20 }, networks.Select(x => x.SignalStrength));
            Assert.Equal("WPA2_CCMP ", networks[0].SecurityCodingFromDevice);
            Assert.Equal("WEP WEP_SHARED ", networks[1].SecurityCodingFromDevice);
            Assert.Equal(0x02, networks[1].SelectedCoding);
            Assert.Empty(FoundNetworkParser.LoadWifiEtherListFromBytesSamsung(new byte[38]));
        }

        [Fact]
        public void GeofenceSwitchesOnlyBeyondTheRadiusWithItsMargin()
        {
            // Home at 50 N 14 E, radius 1 km, margin 0.5 km; 0.009 degrees of latitude are about 1 km.
            var geofence = new GeofenceData { Device = new DeviceModelBase { Latitude = 50, Longitude = 14, Radius = 1 } };
            Location At(double km) => new Location(50 + km * 0.009, 14);

            Assert.True(geofence.GetIsInAreaWithHysteresis(At(1.2), true, 0.5));
            Assert.False(geofence.GetIsInAreaWithHysteresis(At(1.6), true, 0.5));
            Assert.False(geofence.GetIsInAreaWithHysteresis(At(0.8), false, 0.5));
            Assert.True(geofence.GetIsInAreaWithHysteresis(At(0.4), false, 0.5));
            Assert.True(geofence.GetIsInAreaWithHysteresis(At(0.8), true, 0.5));
            Assert.False(geofence.GetIsInAreaWithHysteresis(At(1.2), false, 0.5));
        }
    }
}
