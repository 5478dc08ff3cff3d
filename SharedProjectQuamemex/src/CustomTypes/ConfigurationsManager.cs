/*
 * Manages configurations stored as ".db" files in the app's local folder, whose location comes
 * from a platform implementation of IDbFileGetter resolved through DependencyService.
 * GetAvaiableConfigs builds on GetAllConfigurationsNames: it drops two reserved database files and
 * wraps each remaining path in a ConfigurationModel. AddConfig creates a new file named after the
 * configuration, either empty or filled with the given bytes. SelectedConfig is a static slot
 * shared by all callers.
 */
using SharedProjectQuamemex.QuamemexModels;
using SharedProjectQuamemex.Helpers.FileHelpers;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xamarin.Forms;

namespace SharedProjectQuamemex.CustomTypes
{
    public class ConfigurationsManager
    {
        public static ConfigurationModel SelectedConfig = null;
        public static List<string> GetAllConfigurationsNames()
        {
            // Directory.EnumerateFiles returns each file joined with the folder path, not a bare
            // name, and searches only the top folder.
            return Directory.EnumerateFiles(DependencyService.Get<IDbFileGetter>().GetAppLocalFolderPath(), "*.db").ToList();
        }

        public static List<ConfigurationModel> GetAvaiableConfigs()
        {
            var allFilesFromLocalAppFolder = GetAllConfigurationsNames();


            // Matching is on the file name only and is case-sensitive, so for example
            // "Reserved.db" would still be listed as a configuration.
            var fileNamesToRemove = allFilesFromLocalAppFolder.Where(x => Path.GetFileName(x) == "reserved.db" || Path.GetFileName(x) == "MqttConfig.db").ToList();

            foreach (var item in fileNamesToRemove)
            {
                allFilesFromLocalAppFolder.Remove(item);
            }

            var resultList = new List<ConfigurationModel>();
            foreach (var file in allFilesFromLocalAppFolder)
            {
                resultList.Add(new ConfigurationModel() { FilePath = file });
            }

            return resultList;
        }

        public static void AddConfig(string name)
        {
            // File.Create overwrites any existing file with the same name. Dispose releases the
            // handle at once so the new database file can be opened later.
            File.Create(DependencyService.Get<IDbFileGetter>().GetLocalFilePath(name + ".db")).Dispose();
        }

        public static void AddConfig(string name, byte[] data)
        {
            // This overwrites an existing configuration of the same name, and the bytes are
            // written as given.
            FileStream fs = File.Create(DependencyService.Get<IDbFileGetter>().GetLocalFilePath(name + ".db"));
            fs.Write(data, 0, data.Length);
            fs.Dispose();
        }
    }
}
