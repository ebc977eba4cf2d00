/*
 * Holds decoded images by file name and releases them by mark and sweep. StoreImage loads a file
 * and marks its key in use. RemoveUnusedImages disposes each loaded image that has not been marked
 * since the last sweep and then clears the marks, so callers must call StoreImage again each cycle
 * for images still on screen. GetImage returns a stored image or a shared placeholder from
 * ImageCacher and never reads the disk. Every access to the maps holds storeLock.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using Renlerix.Enterprise.SocialMedia.Factories;
using Renlerix.Enterprise.SocialMedia.Workers.Io;

namespace Renlerix.Enterprise.SocialMedia.Workers
{
    public class ImageStore
    {
        /// <summary>
        /// Keyed by file name without directory, so two paths that end in the same name share one
        /// entry.
        /// </summary>
        private readonly IDictionary<string, Image> images;
        /// <summary>
        /// Keys marked by StoreImage since the last sweep.
        /// </summary>
        private readonly ISet<string> imagesInUse;
        private readonly object storeLock;

        public ImageStore()
        {
            images = new Dictionary<string, Image>();
            imagesInUse = new HashSet<string>();
            storeLock = new object();
        }

        public void ClearImages()
        {
            Thread thread = ThreadFactory.Create(ClearImagesWork, "Image Clearing Thread", true);
            thread.Start();
        }

        /// <summary>
        /// An empty name or a miss gives the loading placeholder, while NoImage gives null. A
        /// stored image that is returned can be disposed by a later sweep or ClearImages.
        /// </summary>
        public Image GetImage(string filename)
        {
            if (string.IsNullOrEmpty(filename))
            {
                return ImageCacher.GetImage("loading_40");
            }

            if (filename.Equals(ImageIo.NoImage))
            {
                return null;
            }
            
            if (filename.Equals(ImageIo.DefaultModeratorImageKey))
            {
                return ImageCacher.GetImage("message_48");
            }

            return TryGetImageUsingFilename(filename) ?? ImageCacher.GetImage("loading_40");
        }

        public void RemoveUnusedImages()
        {
            lock (storeLock)
            {
                // ToList copies the keys, so removing entries inside the loop does not break
                // enumeration of the dictionary.
                var unusedImages = images.Keys.ToList().Where(image => !imagesInUse.Contains(image));

                foreach (string key in unusedImages)
                {
                    Image image = TryGetImageUsingKey(key);

                    if (image != null)
                    {
                        image.Dispose();
                        images.Remove(key);
                    }
                }

                imagesInUse.Clear();
            }
        }

        public void StoreImage(string filename)
        {
            string key = GetKey(filename);

            if (string.IsNullOrEmpty(key))
            {
                return;
            }

            lock (storeLock)
            {
                // The key is marked even when the image is already loaded, which keeps it through
                // the next sweep; the early return only skips reloading.
                imagesInUse.Add(key);

                if (images.ContainsKey(key))
                {
                    return;
                }
            }

            // Loading happens outside the lock so disk reads do not block other callers, but
            // another thread may store the same key in the meantime.
            Image image = ImageIo.LoadImageFromFile(filename, true);

            if (image != null)
            {
                lock (storeLock)
                {
                    // Another thread stored this key first, so its instance is kept and this one
                    // is dropped.
                    if (images.ContainsKey(key))
                    {
                        image.Dispose();
                    }
                    else
                    {
                        images[key] = image;
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the thread started by ClearImages, so the caller does not wait for the
        /// disposals.
        /// </summary>
        private void ClearImagesWork()
        {
            lock (storeLock)
            {
                foreach (var i in images.Values)
                {
                    i.Dispose();
                }

                images.Clear();
                imagesInUse.Clear();
            }
        }

        private string GetKey(string filename)
        {
            return Path.GetFileName(filename);
        }

        private Image TryGetImageUsingFilename(string filename)
        {
            string key = GetKey(filename);
            return !string.IsNullOrEmpty(key) ? TryGetImageUsingKey(key) : null;
        }

        private Image TryGetImageUsingKey(string key)
        {
            Image image;
            lock (storeLock)
            {
                return images.TryGetValue(key, out image) ? image : null;
            }
        }
    }
}
