// Stands in for the phone's launcher and display: `dotnet run --project stubs/PhoneHost -- APP`
// starts the app, prints its screen as text after each change and reads commands from standard
// input (tap TEXT, type ENTRY TEXT, toggle N, pick N ITEM, back, screen, wait TEXT, quit).
using System;
using System.IO;
using System.Threading;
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

        /// <summary>The apps this phone has installed, by name.</summary>
        public static Func<Application> AppFor(string name)
        {
            switch (name)
            {
                // The apps join here (issue #8): "pt32" creates Pt32WifiMqtt.App with a USB link
                // to the device stand-in, "pt41" Pt41Mqtt.App.
                default:
                    return null;
            }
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
