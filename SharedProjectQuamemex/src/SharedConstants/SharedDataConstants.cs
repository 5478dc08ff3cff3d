using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.Views;

namespace SharedProjectQuamemex.SharedConstants
{
    /// <summary>
    /// Default values and limits of the data shared by the apps (the app-specific ones are in the
    /// apps' own constants, e.g. Pt41SharedDataConstants).
    /// </summary>
    public class SharedDataConstants
    {
        // Temperature range of the thermostat: the whole range is 3–39 °C, the lower limit can be
        // set up to 10 °C and the upper one down to 15 °C (MinMaxTempRangeSliderHelper uses the same).
        public const double DefaultMinTempRange = 3;
        public const double DefaultTempRangeMax = 39;
        public const double DefaultTempRangeTotalMin = 3;
        public const double DefaultTempRangeTotalMax = 39;
        public const double DefaultTempRangeMaxLow = 10;
        public const double DefaultTempRangeMinHigh = 15;

        public const double DefaultMinTuvTemp = 35;
        public const double DefaultMaxTuvTemp = 65;

        /// <summary>
        /// Desired temperature in auto and manual mode and in holiday before the user sets one.
        /// </summary>
        public const double DefaultAutoManu = 21;

        // Regulation: hysteresis and PI.
        public const double DefaultHysteresisTemperature = 0.5;
        public const double DefaultMinMinutesNumberHysteresis = 1;
        public const int DefaultPiIntervalLength = 10;
        public const double DefaultMinMinutesNumberPi = 1;
        public const double DefaultPiBandwidth = 1.5;

        /// <summary>
        /// Hysteresis can be set from 0.1 to 1 °C in 0.1 steps.
        /// </summary>
        public static List<double> HysteresisTempValues => Enumerable.Range(1, 10).Select(i => i / 10d).ToList();

        /// <summary>
        /// The minimal start time of PI regulation is a whole number of minutes from 1 up to half
        /// of the interval length, e.g. 1–5 for an interval of 10 minutes.
        /// </summary>
        public static List<double> GetAvaiableMinMinutesCountFromIntervalLengthPi(int intervalLength)
        {
            return Enumerable.Range(1, Math.Max(1, intervalLength / 2)).Select(i => (double)i).ToList();
        }

        public const string DefaultPassword = "0000";

        public const int MaxNameLength = 20;
        public const int MaxSSIDLength = 32;

        /// <summary>
        /// The loading indicator is hidden by the timer when it is shown longer than this.
        /// </summary>
        public static readonly TimeSpan MaxLoadingTime = TimeSpan.FromSeconds(60);

        /// <summary>
        /// Times of a program move in steps of ten minutes.
        /// </summary>
        public static readonly TimeSpan TimeStep = TimeSpan.FromMinutes(10);

        /// <summary>
        /// Every entry of a day is set to this when the program changes between time and
        /// temperature mode (the same as the default programs use).
        /// </summary>
        public static readonly TimeSpan TimeTempDefaultTime = new TimeSpan(23, 50, 0);
        public const double TimeTempDefaultTemp = 19.0;

        // Network defaults.
        public static readonly IPAddress DefaultIpAddress = IPAddress.Any;
        public const string EthernetDefaultIp = "10.10.100.254";
        public const uint PortNumber = 8899;

        /// <summary>
        /// Items of the DHCP picker; index 0 = automatically (DHCP), index 1 = by hand.
        /// </summary>
        public static List<string> UseDhcpList => new List<string> { SharedStrings.AutomaticallyDHCP, SharedStrings.ByHand };

        /// <summary>
        /// Titles of the shared views. A new dictionary on each call, so an app adds its own views
        /// to it.
        /// </summary>
        public static Dictionary<Type, Func<string>> GetSharedTitleDict()
        {
            return new Dictionary<Type, Func<string>>
            {
                { typeof(ServerInitialView), () => SharedStrings.Login },
                { typeof(UsingServerView), () => SharedStrings.DeviceManagement },
                { typeof(ServerRegisterView), () => SharedStrings.Register },
                { typeof(HaveAccountView), () => SharedStrings.Login },
                { typeof(UserProfileView), () => SharedStrings.Profile },
                { typeof(EditUserScrollView), () => SharedStrings.EditMyProfile },
                { typeof(WifiOrEthernetView), () => SharedStrings.WifiOrEthernet },
                { typeof(SelectConfigurationTypeView), () => SharedStrings.NetwrorkConfiguration },
                { typeof(FindNetworksView), () => SharedStrings.AvailableNetworks },
                { typeof(WifiEtherPasswordView), () => SharedStrings.WifiNetworkPassword },
                { typeof(AdvancedWifiSettingsView), () => SharedStrings.AdvancedWifiSettings },
                { typeof(ApSettingsView), () => SharedStrings.ConfigureApMode },
                { typeof(HolidayDetailView), () => SharedStrings.Holiday },
            };
        }
    }
}
