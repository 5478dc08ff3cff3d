/*
 * Provides the device-type groupings and the image sources for device and attenuation icons. Each
 * image is loaded through SharedVisualConstants.GetImageSource with a base name and the png
 * extension.
 */
using System.Collections.Generic;
using Pt41Shared.Domain;
using SharedProjectQuamemex.SharedConstants;
using Xamarin.Forms;

namespace Pt41Shared.Constatns
{
    public static class Pt41SharedVisualConstants
    {
        /// <summary>
        /// Expression-bodied, so each read builds a new list, and a caller that changes it affects
        /// no later read; IcoZone and IcaZone match here too, as aliases of Pump and Boiler.
        /// </summary>
        public static List<ConnectedDeviceType> DevicesWithBlueBackground => new List<ConnectedDeviceType>()
        {
            ConnectedDeviceType.Boiler, ConnectedDeviceType.Pump
        };
        /// <summary>
        /// Only Sensor is listed, but Zone, TempZone, SensorPt1000 and SensorOrNo share its value
        /// and match as well.
        /// </summary>
        public static List<ConnectedDeviceType> OnSwitchEnabledTrueValues =>
            new List<ConnectedDeviceType>() {ConnectedDeviceType.Sensor};

        /// <summary>
        /// Static field initializers run once when the class is first used, so every caller shares
        /// these ImageSource objects; they aren't readonly, so an assignment elsewhere replaces
        /// them for all.
        /// </summary>
        public static ImageSource AttenuationOffImageSource =
            SharedVisualConstants.GetImageSource("attenuationOff", "png");

        public static ImageSource AttenuationOnImageSource =
            SharedVisualConstants.GetImageSource("attenuationOn", "png");

        public static ImageSource BoilerImageSource = SharedVisualConstants.GetImageSource("boiler", "png");
        public static ImageSource ManuImageSource = SharedVisualConstants.GetImageSource("manu", "png");
        public static ImageSource OnImageSource = SharedVisualConstants.GetImageSource("on", "png");
        public static ImageSource PumpImageSource = SharedVisualConstants.GetImageSource("pump", "png");
        public static ImageSource SensorImageSource = SharedVisualConstants.GetImageSource("sensor", "png");
        public static ImageSource ThermostatImageSource = SharedVisualConstants.GetImageSource("thermostat", "png");
    }
}
