/*
 * Implements ILocalNotification for shared code through the Xamarin.Forms DependencyService. Each
 * notification is posted under a fresh id from a counter, so a new notification never replaces an
 * earlier one.
 */
using Android.App;
using Android.Content;
using SharedProjectQuamemex.Services;
using System;
using System.Threading.Tasks;

[assembly: Xamarin.Forms.Dependency(typeof(Pt32WifiMqttAndroid.AndroidNotificationManager))]
namespace Pt32WifiMqttAndroid {
    public class AndroidNotificationManager : ILocalNotification {
        NotificationManager manager;
        Context context;

        /// <summary>
        /// Starts at -1 so the first notification gets id 0, the next 1, and so on.
        /// </summary>
        int messageId = -1;

        public AndroidNotificationManager() {
            context = global::Android.App.Application.Context;
            manager = (NotificationManager)context.GetSystemService(Context.NotificationService);
        }

        public void SendNotification(string title, string message) {
            messageId++;
            NotificationHelper helper = new NotificationHelper();
            // Color 0 and a fixed geofencing channel id. NotificationHelper creates the channel on
            // API 26 and later.
            var notification = helper.GetNotification(title, message, 0, "cz.quamemex.EOB_PT_WIFI.Geofencing");
            manager.Notify(messageId, notification);
        }

        public async Task<bool> GetPermission() {
            // Always reports that permission is granted and never shows a prompt.
            return await System.Threading.Tasks.Task.FromResult(true);
        }
    }
}
