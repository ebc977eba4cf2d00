/*
 * Keeps a process-wide cache of images, keyed either by resource name or by file path. Each image
 * is loaded once and the same instance is returned afterwards. A lookup that yields null is not
 * cached, so it is tried again on the next call.
 */
using System.Collections.Generic;
using System.Drawing;
using Renlerix.Enterprise.SocialMedia.Workers.Io;
using Renlerix.Enterprise.SocialMedia.Properties;

namespace Renlerix.Enterprise.SocialMedia.Workers
{
    public static class ImageCacher
    {
        /// <summary>
        /// Both lookups share this map, so equal resource-name and path strings use one entry.
        /// Entries are never removed or disposed, so callers must not dispose returned images.
        /// </summary>
        private static readonly IDictionary<string, Image> Images;

        static ImageCacher()
        {
            Images = new Dictionary<string, Image>();
        }

        public static Image GetImage(string key)
        {
            if (Images.ContainsKey(key))
            {
                return Images[key];
            }

            Image image = Resources.ResourceManager.GetObject(key) as Image;

            if (image == null)
            {
                return null;
            }

            Images[key] = image;
            return image;
        }

        public static Image GetImageFromFile(string file)
        {
            if (Images.ContainsKey(file))
            {
                return Images[file];
            }

            Image image = ImageIo.LoadImageFromFile(file, false);

            if (image == null)
            {
                return null;
            }

            Images[file] = image;
            return image;
        }
    }
}
