/*
 * Implements IGeofenceService for shared code through the DependencyService. It starts and stops
 * LocationService through the application context, so it does not need an activity instance. Start
 * and Stop finish their work at once and return completed tasks. GetIsRunning reports true only
 * when the system lists a service whose class name ends in ".LocationService" running in this
 * app's process.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using SharedProjectQuamemex.Services;
using System.Threading.Tasks;

[assembly: Xamarin.Forms.Dependency(typeof(Pt32WifiMqttAndroid.GeofenceServiceAndroid))]
namespace Pt32WifiMqttAndroid {
    public class GeofenceServiceAndroid : IGeofenceService {
        public Task Start() {
            // API 26 and later require a foreground start. LocationService then calls
            // StartForeground in OnStartCommand.
            if ((int)Build.VERSION.SdkInt >= 26) {
                global::Android.App.Application.Context.StartForegroundService(new Intent(global::Android.App.Application.Context, typeof(LocationService)));
            } else {
                global::Android.App.Application.Context.StartService(new Intent(global::Android.App.Application.Context, typeof(LocationService)));
            }

            return Task.CompletedTask;
        }

        public Task Stop() {
            global::Android.App.Application.Context.StopService(new Intent(global::Android.App.Application.Context, typeof(LocationService)));

            return Task.CompletedTask;
        }

        public bool GetIsRunning() {
            ActivityManager manager = null;

            manager = global::Android.App.Application.Context.GetSystemService(Context.ActivityService) as ActivityManager;

            // From API 26 the system returns only the caller's own services, which is enough for
            // this check.
            IList<ActivityManager.RunningServiceInfo> services = manager.GetRunningServices(50000);

            if (services != null) {
                foreach (ActivityManager.RunningServiceInfo s in services) {
                    // Entries without a component or short class name are skipped rather than
                    // dereferenced.
                    if (s.Service?.ShortClassName!= null && s.Service.ShortClassName.EndsWith(".LocationService")) {
                        // The default process name is the package name, so this matches a service
                        // running in the main app process.
                        if (s.Process == global::Android.App.Application.Context.PackageName) {
                            return true;
                        }
                    }
                }
            }

            return false;
        }
    }
}
