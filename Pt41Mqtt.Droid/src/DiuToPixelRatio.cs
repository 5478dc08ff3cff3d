/*
 * Reads the system display metrics to give shared code the pixel density and the screen height in
 * pixels.
 */
using SharedProjectQuamemex.CustomTypes;

[assembly: Xamarin.Forms.Dependency(typeof(Pt41Mqtt.Droid.DiuToPixelRatio))]
namespace Pt41Mqtt.Droid
{
    public class DiuToPixelRatio : IDiuToPixelRatio
    {
        public double GetDiuToPixelRatio()
        {
            var metrics = Android.Content.Res.Resources.System.DisplayMetrics;
            // Density is pixels per density-independent unit; for example, 2.0 means one unit
            // covers two pixels.
            double scaleFactor = metrics.Density;
            
            return scaleFactor;
        } 
        public double GetDiuTotalDeviceHeight()
        {
            var metrics = Android.Content.Res.Resources.System.DisplayMetrics;
            // Raw height in physical pixels, not divided by the density.
            double heightPixels = metrics.HeightPixels;
            return heightPixels;
        }
      
    }
}
