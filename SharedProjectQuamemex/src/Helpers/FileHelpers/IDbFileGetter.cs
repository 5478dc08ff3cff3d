/*
 * Resolves file paths inside the app's local folder, and that folder's own path.
 */
namespace SharedProjectQuamemex.Helpers.FileHelpers
{
    public interface IDbFileGetter
    {
        string GetLocalFilePath(string filename);
        string GetAppLocalFolderPath();
    }
}
