/*
 * Picks one of several values by comparing Device.RuntimePlatform against the Xamarin.Forms
 * platform names. The three-value overload falls back to the UWP value, and the six-value overload
 * falls back to the web value.
 */
using Xamarin.Forms;

namespace SharedProjectQuamemex.CustomTypes
{
    public static class PlatformSpecificObject
    {
        public static T GetValue<T>(T iOs, T android, T uwp)
        {
            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    return iOs;
                case Device.Android:
                    return android;
                case Device.UWP:
                // Every platform other than iOS and Android gets the uwp value, including macOS
                // and WPF.
                default:
                    return uwp;
            }
        }

        public static T GetValue<T>(T iOs, T android, T uwp, T mac, T wpf, T web)
        {
            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    return iOs;
                case Device.Android:
                    return android;
                case Device.UWP:
                    return uwp;
                case Device.macOS:
                    return mac;
                case Device.WPF:
                    return wpf;
                // Any platform name not matched above gets this value.
                default:
                    return web;
            }
        }
    }
}
