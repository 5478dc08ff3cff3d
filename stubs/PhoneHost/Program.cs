// Stands in for the phone's launcher and display: `dotnet run --project stubs/PhoneHost -- APP`
// (`APP desktop`: on a desktop) starts the app, prints its screen as text after each change and reads commands from standard
// input (tap TEXT, type ENTRY TEXT, pick N ITEM, touch N X Y, drag N X1 Y1 X2 Y2, back,
// position LAT LON, file PATH, screen, wait TEXT, gone TEXT, sleep MS, quit);
// $DEVICE_PORT in a command stands for the device stand-in's TCP port; `device KEY` prints what the
// device stand-in holds under the reply type KEY (hex, e.g. 8002) or `device program N`, and
// `device advance H` lets H hours pass on the device; `mail`
// opens the link of the newest mail in the web server's outbox (the account's confirmation mail).
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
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
            if (args.Length > 1 && args[1] == "desktop")
            {
                PhonePlatform.Idiom = TargetIdiom.Desktop;
            }
            // What the user would read on the device's display: where its Wi-Fi module listens.
            Console.Error.WriteLine("(device stand-in: TCP " + DeviceStandIns.Devices[0].TcpHost + ":" + DeviceStandIns.Devices[0].TcpPort + ")");
            return Run(createApp, Console.In, Console.Out);
        }

        /// <summary>The apps this phone has installed, by name; the stand-ins they talk to start here.</summary>
        public static Func<Application> AppFor(string name)
        {
            switch (name)
            {
                case "pt32":
                case "pt32ot": // the PT32 app with an OpenTherm thermostat (stubs/Devices/pt32ot.json)
                case "pt32gsm": // the PT32 app with a thermostat of the 19.x line (stubs/Devices/pt32gsm.json)
                    var pt32 = StartStandIns(name);
                    return () => new Pt32WifiMqtt.App(new UsbDataSenderLink(pt32.UsbLink));
                case "pt41":
                    var pt41 = StartStandIns("pt41");
                    return () => new Pt41Mqtt.App(new UsbDataSenderLink(pt41.UsbLink));
                default:
                    return null;
            }
        }

        /// <summary>The web server and the broker with the device on this machine that the app talks to.</summary>
        public static CloudWebServer WebServer { get; private set; }
        public static DeviceStandIns DeviceStandIns { get; private set; }

        /// <summary>Where the web server writes its account e-mails (the confirmation mail with its link).</summary>
        public static string OutboxFolder { get; private set; }

        /// <summary>
        /// Starts the stand-ins of the web server, the broker and the device (stubs/Devices/NAME.json)
        /// and points the app's settings at them, so that nothing goes to an address the code names.
        /// </summary>
        public static RunningDevice StartStandIns(string deviceName)
        {
            // A web server stand-in that outlives the app (a test's, whose accounts stay for the app's
            // next start) is named in the phone's data folder: the file "webserver" holds its base
            // URL and its outbox folder on two lines. Else the phone has a web server of its own.
            string named = Path.Combine(Phone.DataFolder, "webserver");
            string[] webServer = File.Exists(named) ? File.ReadAllLines(named) : null;
            WebServer = webServer == null ? CloudWebServer.Start() : null;
            string baseUrl = webServer?[0] ?? WebServer.BaseUrl;
            OutboxFolder = webServer?[1] ?? WebServer.OutboxFolder;
            DeviceStandIns = DeviceStandIns.Start(DeviceStandIns.DeviceFile(deviceName));
            // The device list logs in with the app's own broker account.
            DeviceStandIns.Broker.AddAccount("<mqtt-user>", "<mqtt-password>");
            ServerConstants.BaseUrl = baseUrl;
            ServerConstants.HistoryBaseUrl = baseUrl;
            ServerConstants.MqttBrokerHost = DeviceStandIns.MqttHost;
            ServerConstants.MqttBrokerIpAddress = DeviceStandIns.MqttHost;
            ServerConstants.MqttBrokerPort = DeviceStandIns.MqttPort;
            return DeviceStandIns.Devices[0];
        }

        private static string DeviceRegister(string key)
        {
            var device = DeviceStandIns.Devices[0].Device;
            if (key.StartsWith("advance "))
            {
                // Time passes on the device (its simulated clock jumps by so many hours).
                device.Advance(TimeSpan.FromHours(double.Parse(key.Substring(8), System.Globalization.CultureInfo.InvariantCulture)));
                return "! device " + key + " h";
            }
            byte[] value = key.StartsWith("program ")
                ? (device.Programs.TryGetValue(int.Parse(key.Substring(8)), out var program) ? program : null)
                : (device.Registers.TryGetValue(Convert.ToUInt16(key, 16), out var register) ? register : null);
            return "! device " + key + " = " + (value == null ? "(none)" : BitConverter.ToString(value).Replace("-", " "));
        }

        private static string OpenNewestMail()
        {
            FileInfo mail = new DirectoryInfo(OutboxFolder).GetFiles("*.txt").OrderBy(x => x.LastWriteTimeUtc).LastOrDefault();
            string link = mail == null ? null : File.ReadAllLines(mail.FullName).FirstOrDefault(x => x.StartsWith("http"));
            if (link == null)
            {
                return "! mail: no mail with a link";
            }
            using var browser = new HttpClient();
            string page = browser.GetStringAsync(link).GetAwaiter().GetResult();
            return "! mail " + mail.Name + ": " + link + " -> " + Regex.Replace(page, "<[^>]*>", " ").Trim();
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
                // $DEVICE_PORT: the TCP port of the device stand-in (free, so known only once it runs).
                line = line.Replace("$DEVICE_PORT", DeviceStandIns?.Devices[0].TcpPort.ToString());
                // device KEY: what the device stand-in holds under the reply type KEY (hex), or program N.
                // mail: the user reads the newest mail of the web server's outbox on the phone and opens its link.
                string answer = line.StartsWith("device ") ? DeviceRegister(line.Substring(7).Trim()) : line.Trim() == "mail" ? OpenNewestMail() : phone.Execute(line);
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
