using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;

namespace SharedProjectQuamemex.Helpers
{
    ///<summary>Gets images bytes.</summary>
    public class ImageBytesGetter
    {
        ///<summary>Gets bytes from image.</summary>
        ///<param name="assembly">Assembly of app.</param>
        ///<param name="filePath">file path of image.</param>
        public static byte[] GetBytesFromImage(Assembly assembly,string filePath)
        {
            // Embedded resource names use dots as separators. For example, assembly "App" and
            // filePath "Images.logo.png" give "App.Images.logo.png".
            var stream = assembly.GetManifestResourceStream(assembly.GetName().Name + "." + filePath);
            return GetBytesFromStream(stream);
        }
        ///<summary>Gets bytes from stream.</summary>
        public static byte[] GetBytesFromStream(Stream s)
        {
            using (var memoryStream = new MemoryStream())
            {
                // Copies from the stream's current position to its end. The caller keeps ownership
                // of s, which is not disposed here.
                s.CopyTo(memoryStream);
                return memoryStream.ToArray();
            }
        }
    }
}
