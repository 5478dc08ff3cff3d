/*
 * Holds the image sources used in this app's views. Each one is loaded as a png through
 * SharedVisualConstants.GetImageSource from the base name given. Static field initializers run
 * once, before the class is first used, so every view that reads a field gets the same ImageSource
 * object. The fields are public and not readonly, so any code can replace one and affect all later
 * readers.
 */
using SharedProjectQuamemex.SharedConstants;
using Xamarin.Forms;

namespace Pt32WifiMqtt.AppSpecificConstants
{
    public static class VisualConstants
    {
        /// <summary>
        /// The string argument, not the field name, chooses the image. It must match the asset name
        /// exactly as written here.
        /// </summary>
        public static ImageSource GeofenceLeave = SharedVisualConstants.GetImageSource("goefenceLeave", "png");
        public static ImageSource GeofenceEnter = SharedVisualConstants.GetImageSource("goefenceEnter", "png");
        /// <summary>
        /// Whole-app pair of white icons, one for automatic mode and one for manual mode.
        /// </summary>
        public static ImageSource AutoWhiteImageSource = SharedVisualConstants.GetImageSource("autoWhite", "png");
        public static ImageSource ManuWhiteImageSource = SharedVisualConstants.GetImageSource("manuWhite", "png");
        /// <summary>
        /// Images for the device types and for OpenTherm.
        /// </summary>
        public static ImageSource Pt32ImageSource = SharedVisualConstants.GetImageSource("pt32Wifi", "png");
        public static ImageSource Bt725ImageSource = SharedVisualConstants.GetImageSource("bt725", "png");
        public static ImageSource OtImageSource = SharedVisualConstants.GetImageSource("ic_ot", "png");
        /// <summary>
        /// Battery and signal each have an ok image and a bad image, chosen by device state.
        /// </summary>
        public static ImageSource BateryOkImageSource = SharedVisualConstants.GetImageSource("bateryOk", "png");
        public static ImageSource BateryBadImageSource = SharedVisualConstants.GetImageSource("bateryBad", "png");
        public static ImageSource SignalOkImageSource = SharedVisualConstants.GetImageSource("signalOk", "png");
        public static ImageSource SignalBadImageSource = SharedVisualConstants.GetImageSource("signalBad", "png");
        public static ImageSource PickBlueImageSource = SharedVisualConstants.GetImageSource("pickBlue", "png");
        /// <summary>
        /// The mode on and off pair is followed by single-purpose status and heating icons.
        /// </summary>
        public static ImageSource ModeOnImageSource = SharedVisualConstants.GetImageSource("modeON", "png");
        public static ImageSource ModeOffImageSource = SharedVisualConstants.GetImageSource("modeOFF", "png");
        public static ImageSource EarlyStartImageSource = SharedVisualConstants.GetImageSource("earlyStart", "png");
        public static ImageSource AlertImageSource = SharedVisualConstants.GetImageSource("alert", "png");
        public static ImageSource InfoCircleImageSource = SharedVisualConstants.GetImageSource("info_circle", "png");
        public static ImageSource GeolocationImageSource = SharedVisualConstants.GetImageSource("geolocation", "png");
        public static ImageSource RadiatorImageSource = SharedVisualConstants.GetImageSource("radiator", "png");
        public static ImageSource WaterTapImageSource = SharedVisualConstants.GetImageSource("waterTap", "png");
    }
}
