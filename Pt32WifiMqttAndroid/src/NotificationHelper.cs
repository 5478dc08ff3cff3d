/*
 * Builds Android notifications for two uses: an ongoing low-importance notification for the
 * foreground LocationService, and high-priority alerts posted by AndroidNotificationManager. On
 * API 26 and later each build also creates the notification channel for the given id, because a
 * notification is shown only on an existing channel. Creating a channel that already exists keeps
 * any settings the user changed. The builder field is overwritten by every build call.
 * ShowNotification posts through a NotificationManager that it fetches on first use.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.OS;
using AndroidX.Core.App;
using System;

namespace Pt32WifiMqttAndroid {
    public class NotificationHelper {
        private Context context;

        /// <summary>
        /// Set only by ShowNotification. The build methods fetch their own local manager.
        /// </summary>
        private NotificationManager notificationManager;

        private NotificationCompat.Builder notificationBuilder;

        public NotificationHelper() {
            context = Android.App.Application.Context;
        }

        public Notification GetForegroundTaskNotification(string title, string message, int color, string notificationChannelId) {
            // SetOngoing keeps the notification from being swiped away while the service runs.
            notificationBuilder = new NotificationCompat.Builder(context, notificationChannelId)
                .SetContentTitle(title)
                .SetColor(color)
                .SetContentText(message)
                .SetSmallIcon(global::Android.Resource.Drawable.IcMenuCompass)
                .SetLargeIcon(BitmapFactory.DecodeResource(context.Resources, Resource.Drawable.Icon))
                .SetOngoing(true);


            // Channels exist only from API 26. On older versions the builder's own settings decide
            // how the notification looks.
            if ((int)Build.VERSION.SdkInt >= 26) {
                NotificationManager notificationManager = context.GetSystemService(Context.NotificationService) as NotificationManager;

                // The channel id also serves as its visible name. Min importance shows it silently
                // and collapsed.
                NotificationChannel channel = new NotificationChannel(notificationChannelId, notificationChannelId, NotificationImportance.Min);

                notificationManager.CreateNotificationChannel(channel);
            }

            return notificationBuilder.Build();
        }

        /// <summary>
        /// The builder is created inside the try, so a failure in any step returns null instead of
        /// throwing.
        /// </summary>
        public Notification GetNotification(string title, string message, int color, string channelId, Intent intent = null, Android.Net.Uri sound = null) {
            try {
                notificationBuilder = new NotificationCompat.Builder(context, channelId)
                    .SetSmallIcon(global::Android.Resource.Drawable.IcMenuCompass)
                    .SetContentTitle(title)
                    .SetSound(sound)
                    .SetAutoCancel(true)
                    .SetContentTitle(title)
                    .SetContentText(message)
                    .SetChannelId(channelId)
                    .SetPriority(NotificationCompat.PriorityHigh)
                    .SetVibrate(new long[0])
                    .SetDefaults((int)(NotificationDefaults.Sound | NotificationDefaults.Vibrate))
                    .SetLargeIcon(BitmapFactory.DecodeResource(context.Resources, Resource.Drawable.Icon))
                    .SetVisibility((int)NotificationVisibility.Public);

                NotificationManager notificationManager = context.GetSystemService(Context.NotificationService) as NotificationManager;


                if ((int)Build.VERSION.SdkInt >= 26) {
                    NotificationImportance importance = NotificationImportance.High;

                    // The first notification's title becomes the channel name, and later calls
                    // with another title rename the channel.
                    NotificationChannel channel = new NotificationChannel(channelId, title, importance);
                    channel.EnableLights(true);
                    channel.EnableVibration(true);
                    channel.SetShowBadge(true);
                    channel.Importance = NotificationImportance.High;
                    // Values alternate between pause and vibration in milliseconds, starting with
                    // a pause: wait 100, vibrate 200, wait 300, and so on. The pattern applies
                    // only when the channel is first created.
                    channel.SetVibrationPattern(new long[] { 100, 200, 300, 400, 500, 400, 300, 200, 400 });



                    // If the manager cannot be fetched, no channel is created, but the
                    // notification is still built.
                    if (notificationManager != null) {
                        notificationBuilder.SetChannelId(channelId);
                        notificationManager.CreateNotificationChannel(channel);
                    }
                }

                return notificationBuilder.Build();
            } catch {
                return null;
            }
        }

        public void ShowNotification(int messageId, Notification notification) {
            // The as cast binds tighter than ??, so the manager is fetched once and reused by
            // later calls.
            notificationManager = notificationManager ?? context.GetSystemService(Context.NotificationService) as NotificationManager;
            notificationManager.Notify(messageId, notification);
        }
    }
}
