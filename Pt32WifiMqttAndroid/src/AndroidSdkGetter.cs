/*
 * Gives shared code the device's Android API level as an integer through the Xamarin.Forms
 * DependencyService.
 */
using SharedProjectQuamemex.Helpers;
using Android.OS;

[assembly: Xamarin.Forms.Dependency(typeof(Pt32WifiMqttAndroid.AndroidSdkGetter))]
namespace Pt32WifiMqttAndroid {
    public class AndroidSdkGetter : IAndroidSdkGetter {
        public int GetSDKVersion() {
            return (int) Build.VERSION.SdkInt;
        }
    }
}
