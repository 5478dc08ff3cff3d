// Stands in for the phone's launcher and display: `dotnet run --project stubs/PhoneHost -- APP`
// starts the app, prints its screen as text after each change and reads commands from standard
// input (tap TEXT, type ENTRY TEXT, toggle N, pick N ITEM, back, screen, wait TEXT, quit).
using System;
using System.IO;
using System.Threading;
using Devices;
using SharedProjectQuamemex.Helpers;
using WebServer;
using Xamarin.Forms;

namespace PhoneHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string name = args.Length > 0 ? args[0] : "";
            Func<Application> createApp = AppFor(name);
            if (createApp == null)
            {
                Console.Error.WriteLine("usage: PhoneHost APP   (APP: one of the apps listed in Program.AppFor)");
                return 2;
            }
            return Run(createApp, Console.In, Console.Out);
        }

        /// <summary>The apps this phone has installed, by name; the stand-ins they talk to start here.</summary>
        public static Func<Application> AppFor(string name)
        {
            switch (name)
            {
                case "pt32":
                    var pt32 = StartStandIns("pt32");
                    return () => new Pt32WifiMqtt.App(new UsbDataSenderLink(pt32.UsbLink));
                default:
                    return null;
            }
        }

        /// <summary>The web server and the broker with the device on this machine that the app talks to.</summary>
        public static CloudWebServer WebServer { get; private set; }
        public static DeviceStandIns DeviceStandIns { get; private set; }

        /// <summary>
        /// Starts the stand-ins of the web server, the broker and the device (stubs/Devices/NAME.json)
        /// and points the app's settings at them, so that nothing goes to an address the code names.
        /// </summary>
        public static RunningDevice StartStandIns(string deviceName)
        {
            WebServer = CloudWebServer.Start();
            DeviceStandIns = DeviceStandIns.Start(DeviceStandIns.DeviceFile(deviceName));
            // The device list logs in with the app's own broker account.
            DeviceStandIns.Broker.AddAccount("<mqtt-user>", "<mqtt-password>");
            ServerConstants.BaseUrl = WebServer.BaseUrl;
            ServerConstants.HistoryBaseUrl = WebServer.BaseUrl;
            ServerConstants.MqttBrokerHost = DeviceStandIns.MqttHost;
            ServerConstants.MqttBrokerIpAddress = DeviceStandIns.MqttHost;
            ServerConstants.MqttBrokerPort = DeviceStandIns.MqttPort;
            return DeviceStandIns.Devices[0];
        }

        /// <summary>Starts the app and shows its screen on the output, taking commands from the input until quit or its end.</summary>
        public static int Run(Func<Application> createApp, TextReader input, TextWriter output)
        {
            output = TextWriter.Synchronized(output);
            Phone phone = Phone.Start(createApp, output);
            var shownLock = new object();
            string shown = null;
            bool quit = false;
            // Prints the screen when it differs from the one shown last.
            void Show(string screen)
            {
                lock (shownLock)
                {
                    if (screen != shown)
                    {
                        shown = screen;
                        output.Write(screen);
                        output.Flush();
                    }
                }
            }
            // The display: shows each change once the main thread is idle (work that ends by itself too).
            var display = new Thread(() =>
            {
                long seen = -1;
                while (!Volatile.Read(ref quit))
                {
                    phone.MainThread.WaitIdle(TimeSpan.FromMilliseconds(200), TimeSpan.FromSeconds(1));
                    if (phone.MainThread.WorkDone == seen)
                    {
                        Thread.Sleep(100);
                        continue;
                    }
                    string screen = phone.ReadScreen();
                    seen = phone.MainThread.WorkDone;
                    Show(screen);
                }
            }) { IsBackground = true };
            Show(phone.Screen());
            display.Start();
            string line;
            while ((line = input.ReadLine()) != null && line.Trim() != "quit")
            {
                string answer = phone.Execute(line);
                if (answer.StartsWith("!"))
                {
                    lock (shownLock)
                    {
                        output.WriteLine(answer);
                        output.Flush();
                    }
                }
                else if (line.Trim() == "screen")
                {
                    lock (shownLock)
                    {
                        shown = answer;
                        output.Write(answer);
                        output.Flush();
                    }
                }
                else
                {
                    Show(phone.Screen());
                }
            }
            Volatile.Write(ref quit, true);
            display.Join();
            return 0;
        }
    }
}
