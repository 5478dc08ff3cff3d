/*
 * Builds paths inside the Personal special folder. GetLocalFilePath adds a file name to that
 * folder, and GetAppLocalFolderPath returns the folder itself.
 */
using System;
using System.IO;
using SharedProjectQuamemex.Helpers.FileHelpers;

[assembly: Xamarin.Forms.Dependency(typeof(Pt32WifiMqttAndroid.FileHelper))]
namespace Pt32WifiMqttAndroid {
    public class FileHelper : IDbFileGetter {
        public string GetLocalFilePath(string filename) {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            // For example, "app.db" becomes the folder path plus "/app.db". If filename is a
            // rooted path, Path.Combine returns it on its own.
            return Path.Combine(path, filename);
        }

        public string GetAppLocalFolderPath() {
            return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }
    }
}
