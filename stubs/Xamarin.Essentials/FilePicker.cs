// A stand-in of the outside package Xamarin.Essentials, written from the caller
// SharedProjectQuamemex/src/Helpers/PickFileHelper.cs: the user's choice in the file picker is the file that the
// host has set (null stands for a cancelled pick).
using System.IO;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class FilePicker
    {
        public static string FileToPick { get; set; }

        public static Task<FileResult> PickAsync()
        {
            string path = FileToPick;
            return Task.FromResult(path == null ? null : new FileResult(path));
        }
    }

    public class FileResult
    {
        public FileResult(string fullPath)
        {
            FullPath = fullPath;
        }

        public string FullPath { get; }

        public Task<Stream> OpenReadAsync()
        {
            return Task.FromResult<Stream>(File.OpenRead(FullPath));
        }
    }
}
