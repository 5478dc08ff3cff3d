using System;
using System.Diagnostics;
using System.IO;

namespace UnitTests.Apps
{
    /// <summary>
    /// Runs an app as a user does: `PhoneHost APP` (the phone stand-in with the server, broker and
    /// device stand-ins) in a process of its own, since the apps keep one App a process. The
    /// commands are typed in order and the run returns all that the phone showed.
    /// </summary>
    public sealed class PhoneRun
    {
        /// <summary>The phone's storage: the app's database and settings, kept between runs.</summary>
        public string DataFolder { get; } = Path.Combine(Path.GetTempPath(), "phone-" + Guid.NewGuid().ToString("N"));

        public string Run(string app, params string[] commands)
        {
            var start = new ProcessStartInfo("dotnet")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
            };
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "PhoneHost.dll"));
            foreach (string arg in app.Split(' ')) // the app, and "desktop" for a desktop
            {
                start.ArgumentList.Add(arg);
            }
            start.Environment["PHONEHOST_DATA"] = DataFolder;
            using var process = Process.Start(start);
            var error = process.StandardError.ReadToEndAsync();
            var output = process.StandardOutput.ReadToEndAsync();
            foreach (var command in commands)
            {
                process.StandardInput.WriteLine(command);
            }
            process.StandardInput.WriteLine("quit");
            process.StandardInput.Close();
            if (!process.WaitForExit(180_000))
            {
                process.Kill(true);
                throw new TimeoutException("the app did not end: " + output.Result);
            }
            return output.Result + error.Result;
        }
    }
}
