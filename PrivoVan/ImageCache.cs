/*
 * Loads named images from an Images folder by trying each known extension, and keeps them in a
 * static dictionary keyed by the name as given. GetImage serves repeat requests from that
 * dictionary unless DesignMode is set; then every call reads from disk, and only the relative
 * Images folder is searched. The dictionary and the flag are static, so they apply to the whole
 * process.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.IO;

namespace PrivoVan
{
    public static class ImageCache
    {
        /// <summary>
        /// File extensions to search for
        /// </summary>
        public static readonly string[] Extensions = new string[] { ".png", ".bmp", ".jpg", ".jpeg", ".gif", ".tiff" };

        private static Dictionary<string, Image> _images = new Dictionary<string, Image>();

        /// <summary>
        /// When true, images are loaded from the file system instead of the cache
        /// </summary>
        private static bool _designMode = false;
        public static bool DesignMode
        {
            get { return _designMode; }
            set { _designMode = value; }
        }

        public static Image GetImage(string name)
        {
            // Null, empty or whitespace-only names return null and are never cached.
            if (name == null || name.Trim() == "") return null;

            if (DesignMode) return LoadBitmap(name);


            Image image;
            _images.TryGetValue(name, out image);

            // A name that fails to load is cached as a 1x1 bitmap. This call returns null, while
            // later calls return that placeholder without searching the disk again.
            if (image == null)
            {
                image = LoadBitmap(name);
                if (image != null)
                {
                    _images.Add(name, image);
                }
                else
                {
                    Console.WriteLine("Error loading image: " + name);
                    _images.Add(name, new Bitmap(1, 1));
                }
            }


            return image;
        }

        public static Bitmap LoadBitmap(string name)
        {
            // The Images folder under the application base directory is tried first, then Images
            // relative to the current working directory.
            string[] paths = new string[] { Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"Images" ), "Images" };
            if (DesignMode)
            {
                paths = new string[] { "Images" };
            }
            return LoadBitmap(name, paths);
        }

        /// <summary>
        /// Each path is searched in turn, and within it each extension in Extensions order, so the
        /// first existing file that opens as a bitmap wins. A file whose load throws
        /// ArgumentException is logged and skipped, and null is returned when nothing loads.
        /// </summary>
        internal static Bitmap LoadBitmap(string name, string[] paths)
        {
            foreach (string path in paths)
            {
                foreach (string extention in Extensions)
                {
                    string fullPath = Path.Combine(path, name + extention);
                    if (File.Exists(fullPath))
                    {
                        try
                        {
                            return new Bitmap(fullPath);
                        }
                        catch (ArgumentException ex)
                        {
                            Console.WriteLine("Could not load image at " + fullPath + " Exception: " + ex.Message);
                            continue;
                        }
                    }
                    else Console.WriteLine("Could not find image at " + fullPath);
                }
            }
            return null;
        }

    }

}
