/*
 * Lets the user pick a file and returns its full path with its whole content read into memory. It
 * returns null when nothing is picked or when any step throws.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace SharedProjectQuamemex.Helpers
{
    public class PickFileHelper
    {
        public async Task<Tuple<string, byte[]>> GetFileContent()
        {
            try
            {
                FileResult pickedFile = await FilePicker.PickAsync();
                if (pickedFile == null)
                {
                    return null;
                }

                using (var stream = await pickedFile.OpenReadAsync())
                {
                    using (var ms = new MemoryStream())
                    {
                        // The stream is copied into a MemoryStream so that the bytes can be
                        // returned as one array.
                        stream.CopyTo(ms);
                        var fileData = ms.ToArray();
                        
                        return new Tuple<string, byte[]>(pickedFile.FullPath, fileData);
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
