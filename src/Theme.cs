using System.Collections;
using System.Drawing;

namespace Torrimex.Obdatra.UI
{
    /// <summary>
    /// Colours stored by name; the owner fills the theme and each control reads the names it knows.
    /// </summary>
    public class Theme
    {
        #region PRIVATE
        private Hashtable _colors = new Hashtable();
        #endregion

        public Theme(){}

        /// <summary>
        /// Gives Color.Empty for a name that holds no colour.
        /// </summary>
        public Color GetColor(string name)
        {
            if (_colors.ContainsKey(name))
                return (Color)_colors[name];
            return Color.Empty;
        }

        public void SetColor(string name, Color color)
        {
            _colors[name] = color;
        }
    }
}
