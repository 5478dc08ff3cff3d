/*
 * Picks, exports and imports database files, each as an asynchronous operation.
 */
using System.Threading.Tasks;

namespace SharedProjectQuamemex.Helpers.FileHelpers
{
    public interface IFilePicker
    {
        Task<string> PickDbFile();
        Task ExportDbFile(string filePath);
        Task ImportDbFile();
    }
}
