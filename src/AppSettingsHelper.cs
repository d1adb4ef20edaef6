using System.Configuration;

namespace Torrimex.Obdatra.Common
{
    /// <summary>
    /// Settings read from the application's appSettings.
    /// </summary>
    public class AppSettingsHelper
    {
        /// <summary>
        /// Prefix of the manifest names of the embedded images, e.g. the base of
        /// "&lt;base&gt;.Entertainment.DefaultImageLarge.jpg".
        /// </summary>
        public static string ImageResourceBasePath
        {
            get { return ConfigurationManager.AppSettings["ImageResourceBasePath"]; }
        }
    }
}
