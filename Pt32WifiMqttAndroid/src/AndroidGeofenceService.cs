/*
 * Starts, stops and checks the background LocationService through the running MainActivity. On API
 * 26 and later it starts the service as a foreground service. Whether the service is running is
 * not stored anywhere; each check reads it from the activity manager.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using SharedProjectQuamemex.CustomTypes;

namespace Pt32WifiMqttAndroid {
    public class AndroidGeofenceService : IGeofenceService {
        public void Start() {
            // From API 26 a service started from the background must be started as a foreground
            // service. LocationService meets this by calling StartForeground in OnStartCommand.
            if ((int)Build.VERSION.SdkInt >= 26) {
                MainActivity.Instance.StartForegroundService(new Intent(MainActivity.Instance, typeof(LocationService)));
            } else {
                MainActivity.Instance.StartService(new Intent(MainActivity.Instance, typeof(LocationService)));
            }
        }

        public void Stop() {
            MainActivity.Instance.StopService(new Intent(MainActivity.Instance, typeof(LocationService)));
        }

        public bool GetIsRunning() {
            ActivityManager manager = null;

            manager = MainActivity.Instance.GetSystemService(Context.ActivityService) as ActivityManager;

            // The argument caps how many entries the system returns.
            IList<ActivityManager.RunningServiceInfo> services = manager.GetRunningServices(50000);

            foreach (ActivityManager.RunningServiceInfo s in services) {
                if (s.Service.ShortClassName.EndsWith(".LocationService")) {
                    // A match also needs the service to run in the process with this fixed name,
                    // so a LocationService class in another app does not count.
                    if (s.Process == "cz.quamemex.EOB_PT_WIFI") {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
