// Stands in for the platform services that the Android heads (Pt32WifiMqttAndroid, Pt41Mqtt.Droid) give the apps' shared code
// through DependencyService: the app's private folder, the screen density, permissions (granted),
// the location service behind geofencing (the position is the one the host sets), local
// notifications (recorded and told), the push token and the device id. On Android the file picker
// is Xamarin.Essentials' (its stand-in picks FileToPick); IFilePicker is UWP's and stays unset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using SharedLibs;
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.Helpers.FileHelpers;
using SharedProjectQuamemex.Services;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace PhoneHost
{
    public partial class Phone
    {
        /// <summary>The app's private folder (databases, log); kept between starts like the phone's storage. Set before Start.</summary>
        public static string DataFolder { get; set; } =
            Environment.GetEnvironmentVariable("PHONEHOST_DATA") ?? Path.Combine(Path.GetTempPath(), "phonehost-data");

        /// <summary>The phone's id as Android gives it to the app.</summary>
        public string DeviceId { get; set; } = "phonehost-0001";

        /// <summary>The push token the push service gave this phone.</summary>
        public string PushToken { get; set; } = "phonehost-push-token-0001";

        /// <summary>The local notifications the app showed, in order.</summary>
        public List<(string Title, string Message)> Notifications { get; } = new List<(string Title, string Message)>();

        /// <summary>True while the app's location service (geofencing) runs.</summary>
        public bool GeofenceRunning { get; private set; }

        /// <summary>The file the user picks in the file picker (null: the pick is cancelled).</summary>
        public string FileToPick
        {
            get => FilePicker.FileToPick;
            set => FilePicker.FileToPick = value;
        }

        /// <summary>
        /// Moves the phone: sets its position and, while the location service runs, hands the fix
        /// to GeofenceManager on the main thread, as Android's LocationService does.
        /// </summary>
        public void SetPosition(double latitude, double longitude)
        {
            var location = new Location(latitude, longitude);
            Geolocation.Location = location;
            if (GeofenceRunning)
            {
                MainThread.Enqueue(() => GeofenceManager.GetInstance().LocationChanged(location));
            }
            WaitIdle();
        }

        partial void RegisterServices()
        {
            Directory.CreateDirectory(DataFolder);
            // The phone's mail app keeps what the app sends in the phone's storage.
            Plugin.Messaging.EmailTask.OutboxFolder = Path.Combine(DataFolder, "mail");
            DependencyService.RegisterSingleton<IDbFileGetter>(new DbFileGetter());
            DependencyService.RegisterSingleton<IDiuToPixelRatio>(new DiuToPixelRatio());
            DependencyService.RegisterSingleton<IAndroidSdkGetter>(new SdkGetter());
            DependencyService.RegisterSingleton<IAndroidPermissionGetter>(new PermissionGetter());
            DependencyService.RegisterSingleton<IGeofenceService>(new GeofenceService(this));
            DependencyService.RegisterSingleton<ILocalNotification>(new LocalNotification(this));
            DependencyService.RegisterSingleton<IFCMService>(new PushService(this));
            DependencyService.RegisterSingleton<IDeviceIdGetterService>(new PushService(this));
        }

        private class DbFileGetter : IDbFileGetter
        {
            public string GetLocalFilePath(string filename) => Path.Combine(DataFolder, filename);

            public string GetAppLocalFolderPath() => DataFolder;
        }

        private class DiuToPixelRatio : IDiuToPixelRatio
        {
            public double GetDiuToPixelRatio() => Scaling;

            public double GetDiuTotalDeviceHeight() => ScreenHeight * Scaling;
        }

        private class SdkGetter : IAndroidSdkGetter
        {
            public int GetSDKVersion() => 30;
        }

        // The user grants every permission: the callbacks hear "no error".
        private class PermissionGetter : IAndroidPermissionGetter
        {
            public void GetGooglePlayPermision(Action<bool> wasGooglePlayError) => wasGooglePlayError(false);

            public void GetExternalStoragePermission(Action<bool> wasErrorFunc) => wasErrorFunc(false);
        }

        private class GeofenceService : IGeofenceService
        {
            private readonly Phone _phone;

            public GeofenceService(Phone phone)
            {
                _phone = phone;
            }

            // Starting the location service gives a first fix when the phone has a position.
            public Task Start()
            {
                _phone.GeofenceRunning = true;
                Location location = Geolocation.Location;
                if (location != null)
                {
                    _phone.MainThread.Enqueue(() => GeofenceManager.GetInstance().LocationChanged(location));
                }
                return Task.CompletedTask;
            }

            public Task Stop()
            {
                _phone.GeofenceRunning = false;
                return Task.CompletedTask;
            }

            public bool GetIsRunning() => _phone.GeofenceRunning;
        }

        private class LocalNotification : ILocalNotification
        {
            private readonly Phone _phone;

            public LocalNotification(Phone phone)
            {
                _phone = phone;
            }

            public void SendNotification(string title, string message)
            {
                lock (_phone.Notifications)
                {
                    _phone.Notifications.Add((title, message));
                }
                _phone.Log?.WriteLine("(notification) " + title + ": " + message);
            }

            public Task<bool> GetPermission() => Task.FromResult(true);
        }

        private class PushService : IFCMService, IDeviceIdGetterService
        {
            private readonly Phone _phone;

            public PushService(Phone phone)
            {
                _phone = phone;
            }

            public Task<string> GetToken() => Task.FromResult(_phone.PushToken);

            public string GetDeviceId() => _phone.DeviceId;
        }
    }
}
