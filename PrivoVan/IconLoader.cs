using System.Drawing;
using System.IO;

namespace PrivoVan
{
    /// <summary>
    /// Loads named icons (Images/icons/&lt;size&gt;/&lt;name&gt;) through the ImageCache. A missing icon
    /// gives the cache's blank placeholder, so a button simply shows no picture.
    /// </summary>
    public static class IconLoader
    {
        /// <summary>Icon edge in pixels.</summary>
        public enum IconSize
        {
            Small = 16,
        }

        public static Image GetIcon(string name)
        {
            return GetIcon(name, IconSize.Small);
        }

        public static Image GetIcon(string name, IconSize size)
        {
            return ImageCache.GetImage(Path.Combine(Path.Combine("icons", ((int)size).ToString()), name));
        }
    }
}
