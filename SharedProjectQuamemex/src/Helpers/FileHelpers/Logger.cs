/*
 * Appends timestamped lines to a log file through a lazily created singleton. Whichever
 * GetInstance overload runs first fixes the file path, and later calls, including ones passing
 * another path, return that same instance unchanged.
 */
using System;
using Xamarin.Forms;

namespace SharedProjectQuamemex.Helpers.FileHelpers
{
    public class Logger
    {
        private static object locker = new object();
        private static Logger _instance;
        private static string _path = String.Empty;

        public static Logger GetInstance()
        {
            if (_instance == null)
            {
                // Resolves the path of "log.txt" through the IDbFileGetter registered with the
                // Xamarin.Forms DependencyService.
                _path = DependencyService.Get<IDbFileGetter>().GetLocalFilePath("log.txt");
                _instance = new Logger();
            }

            return _instance;
        }

        private Logger()
        {
        }

        public void LogToFile(LogType type,string message)
        {
            lock (locker)
            {
                // Writes are serialized by the static lock; each line holds local time with
                // milliseconds, the LogType name and the message.
                System.IO.File.AppendAllText(_path, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + type + ": " + message + Environment.NewLine);
            }
        }

        public static Logger GetInstance(string pathToFile)
        {
            if (_instance == null)
            {
                _path = pathToFile;
                _instance = new Logger();
            }

            return _instance;
        }
    }
}
