namespace Pt41Mqtt.AppSpecificConstants
{
    using System.Collections.Generic;
    using Pt41Shared.Constatns;
    using Pt41Shared.Domain;
    using Xamarin.Forms;
    using static SharedProjectQuamemex.SharedConstants.SharedVisualConstants;

    public static class VisualConstants
    {
        /// <summary>
        /// The pump and boiler rows (shared list); a new list on every read, so callers may change
        /// it without affecting others.
        /// </summary>
        public static List<ConnectedDeviceType> DevicesWithBlueBackground
        {
            get { return Pt41SharedVisualConstants.DevicesWithBlueBackground; }
        }

        /// <summary>
        /// Device types whose zone row shows its temperatures (shared list): the zone sensors.
        /// </summary>
        public static List<ConnectedDeviceType> OnSwitchEnabledTrueValues
        {
            get { return Pt41SharedVisualConstants.OnSwitchEnabledTrueValues; }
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
