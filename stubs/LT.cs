// Stand-in for the maker's translation toolkit (Torrimex.Toolkit.LanguageTranslation), which
// can't be had here: it gives the text for a key from a plain key=value file beside the program.
using System.Globalization;
using System.IO;

namespace Torrimex.Toolkit.LanguageTranslation
{
    public class LT
    {
        /// <summary>
        /// Gives the text for the key in the current UI language, read from "&lt;two-letter
        /// language name&gt;.txt" beside the program, or the key itself where there is no such
        /// file or entry.
        /// </summary>
        public static string Get(string key)
        {
            string file = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory,
                CultureInfo.CurrentUICulture.TwoLetterISOLanguageName + ".txt");
            if (File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    int separator = line.IndexOf('=');
                    if (separator > 0 && line.Substring(0, separator).Trim() == key)
                        return line.Substring(separator + 1).Trim();
                }
            }
            return key;
        }
    }
}
