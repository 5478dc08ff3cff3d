/*
 * Reports the Android SDK version number of the running device.
 */
namespace SharedProjectQuamemex.Helpers
{
    public interface IAndroidSdkGetter
    {
        int GetSDKVersion();
    }
}
