// A stand-in of the outside packages Microsoft.AppCenter, Microsoft.AppCenter.Analytics and
// Microsoft.AppCenter.Crashes, written from the caller in Pt32WifiMqtt/src/App.xaml.cs. Off the phone there
// is no analytics or crash service to report to, so nothing is sent anywhere: Start accepts the
// secret and the services and does nothing else.
using System;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        public static void Start(string appSecret, params Type[] services)
        {
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
    }
}
