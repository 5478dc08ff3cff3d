namespace Pt41Mqtt.AppSpecificConstants
{
    using System.Collections.Generic;
    using Pt41Shared.Domain;
    using Xamarin.Forms;
    using static SharedProjectQuamemex.SharedConstants.SharedVisualConstants;

    public static class VisualConstants
    {
        /// <summary>
        /// Returns a new list on every read, so callers may change it without affecting others.
        /// </summary>
        public static List<ConnectedDeviceType> DevicesWithBlueBackground
        {
            get { return new List<ConnectedDeviceType>() { ConnectedDeviceType.DigiThermostat, ConnectedDeviceType.Boiler, }; }
        }

        /// <summary>
        /// Device types whose on switch is shown as enabled; currently only thermostats.
        /// </summary>
        public static List<ConnectedDeviceType> OnSwitchEnabledTrueValues
        {
            get { return new List<ConnectedDeviceType>() { ConnectedDeviceType.Thermostat, }; }
        }


        /// <summary>
        /// Images are loaded once when the class is first touched, through the shared
        /// GetImageSource helper with name and extension.
        /// </summary>
        public static ImageSource AttenuationOffImageSource = GetImageSource("attenuationOff", "png");
        public static ImageSource AttenuationOnImageSource = GetImageSource("attenuationOn", "png");

        public static ImageSource BoilerImageSource = GetImageSource("boiler", "png");
        public static ImageSource ManuImageSource = GetImageSource("manu", "png");
        public static ImageSource OnImageSource = GetImageSource("on", "png");
        public static ImageSource PumpImageSource = GetImageSource("pump", "png");


        public static ImageSource SensorImageSource = GetImageSource("sensor", "png");
        public static ImageSource SensorPriorityImageSource = GetImageSource("sensorPriority", "png");
        public static ImageSource ThermostatImageSource = GetImageSource("thermostat", "png");
        public static ImageSource ThermostatPriorityImageSource = GetImageSource("thermostatPriority", "png");
    }
}
