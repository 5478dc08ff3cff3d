/*
 * Gives shared code paths inside the Personal special folder, so a file such as a database can be
 * kept in app-local storage.
 */
using SharedProjectQuamemex.Helpers.FileHelpers;
using System;
using System.IO;

[assembly: Xamarin.Forms.Dependency(typeof(Pt41Mqtt.Droid.FileHelper))]
namespace Pt41Mqtt.Droid
{
    public class FileHelper : IDbFileGetter
    {
        public string GetLocalFilePath(string filename)
        {
            string path = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            // A bare name such as "data.db" becomes that folder plus "/data.db".
            return Path.Combine(path, filename);
        }

        public string GetAppLocalFolderPath()
        {
            return Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
        }
    }
}
