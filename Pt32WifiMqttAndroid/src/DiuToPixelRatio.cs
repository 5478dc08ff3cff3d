/*
 * Gives shared code two values from the system display metrics: the density factor and the display
 * height in pixels.
 */
using SharedProjectQuamemex.CustomTypes;

[assembly: Xamarin.Forms.Dependency(typeof(Pt32WifiMqttAndroid.DiuToPixelRatio))]
namespace Pt32WifiMqttAndroid {
    public class DiuToPixelRatio : IDiuToPixelRatio {
        public double GetDiuToPixelRatio() {
            return global::Android.Content.Res.Resources.System.DisplayMetrics.Density;
        }

        /// <summary>
        /// The value is in physical pixels. For example, 1920 divided by a density of 3.0 gives 640
        /// density units.
        /// </summary>
        public double GetDiuTotalDeviceHeight() {
            return global::Android.Content.Res.Resources.System.DisplayMetrics.HeightPixels;
        }
    }
}
