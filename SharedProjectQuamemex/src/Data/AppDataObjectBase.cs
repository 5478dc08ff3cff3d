using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.Helpers.FileHelpers;
using Xamarin.Forms;

namespace SharedProjectQuamemex.Data
{
    /// <summary>
    /// Export and import of the device data (programs, entries and settings) as one JSON file.
    /// </summary>
    public abstract class AppDataObjectBase
    {
        private const string ExportFileName = "export.json";

        public abstract string SerializeTheData();

        /// <summary>
        /// Fills this object from the app's current data before it is serialized.
        /// </summary>
        protected abstract void LoadAppSpecificDataToTheObject();

        /// <summary>
        /// Reads the file content and copies it into the app's data.
        /// </summary>
        protected abstract Task<AppDataObjectBase> DeserializeAndLoadDataFromFile(string fileContent);

        /// <summary>
        /// Writes the current data to a file in the app folder and returns its path. UTF-8 without
        /// a byte order mark: the import decodes the bytes as they are.
        /// </summary>
        public string GetFile()
        {
            LoadAppSpecificDataToTheObject();
            var path = DependencyService.Get<IDbFileGetter>().GetLocalFilePath(ExportFileName);
            File.WriteAllText(path, SerializeTheData(), new UTF8Encoding(false));
            return path;
        }

        /// <summary>
        /// Lets the user pick an exported file and loads it. False when nothing was picked or the
        /// file could not be read.
        /// </summary>
        public async Task<bool> LoadDataFromFileContent()
        {
            var file = await new PickFileHelper().GetFileContent();
            if (file == null)
            {
                return false;
            }

            try
            {
                await DeserializeAndLoadDataFromFile(Encoding.UTF8.GetString(file.Item2));
                return true;
            }
            catch (Exception ex)
            {
                Logger.GetInstance().LogToFile(LogType.Error, ex.ToString());
                DialogsManager.ShowError(LocalizationManager.SharedStrings.Error);
                return false;
            }
        }
    }
}
