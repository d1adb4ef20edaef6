using System.Drawing;
using System.IO;

namespace Torrimex.Obdatra.Common
{
    /// <summary>
    /// Loads the images that this library embeds as resources.
    /// </summary>
    public class ImageLoader
    {
        public static ImageLoader IL = new ImageLoader();

        /// <summary>
        /// Gives null where the library holds no resource of that manifest name.
        /// </summary>
        public Bitmap GetBitmap(string name)
        {
            // The stream is left open, as a Bitmap needs it for as long as the Bitmap lives.
            Stream stream = typeof(ImageLoader).Assembly.GetManifestResourceStream(name);
            if (stream == null)
                return null;
            return new Bitmap(stream);
        }
    }
}
