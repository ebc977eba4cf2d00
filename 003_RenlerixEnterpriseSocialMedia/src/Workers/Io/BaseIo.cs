/*
 * Maps image files into the output folder and the image repository, decides whether a file is
 * still within its retention window, and turns a URL into a file name. The folders come from the
 * shared playback options on the application controller. When the repository option is empty,
 * GetOriginalImageLocation fills it with the default folder under the app data path. That default
 * folder is created on demand. Derived classes use IsTooYoung, ShouldKeep and GetMediaName when
 * deciding what to clean and how to name saved media.
 */
using System;
using System.IO;
using System.Linq;
using Renlerix.Enterprise.SocialMedia.Workers.Io;

namespace Renlerix.Enterprise.SocialMedia.Workers.Io
{
    public abstract class BaseIo
    {
        #region Constants

        /// <summary>
        /// The backslash becomes the platform separator, so on Unix this is "/images". It is
        /// appended to the app data path by concatenation, not Path.Combine, so it needs its
        /// leading separator.
        /// </summary>
        private static readonly string ImagesLocation = @"\images".Replace('\\', Path.DirectorySeparatorChar);

        #endregion

        #region Fields

        protected readonly ApplicationController applicationController;
        /// <summary>
        /// Retention window used when auto-clean is off. It is set to two days in the constructor.
        /// </summary>
        protected readonly TimeSpan imageLifetime;

        #endregion

        protected BaseIo(ApplicationController applicationController)
        {
            this.applicationController = applicationController;
            imageLifetime = new TimeSpan(2, 0, 0, 0);
        }

        /// <summary>
        /// A null or empty path falls back to the OutputImageLocation option. Only the file name of
        /// imageLocation is kept: ("", "x/y/c.jpg") gives OutputImageLocation joined with "c.jpg".
        /// </summary>
        public string GetOutputLocation(string path, string imageLocation)
        {
            string basePath = applicationController.MainController.GlobalOptions.Playback.OutputImageLocation;

            return Path.Combine(
                string.IsNullOrEmpty(path)
                    ? basePath
                    : path
                ,
                Path.GetFileName(imageLocation));
        }

        protected bool ShouldKeep(string imageLocation, string filename)
        {
            // Exact, case-sensitive string equality; no path normalisation is applied.
            return imageLocation.Equals(filename);
        }

        public string GetOriginalImageLocation(string location)
        {
            // This writes the default directory back into the shared options, so later calls reuse
            // it.
            if (string.IsNullOrEmpty(applicationController.MainController.GlobalOptions.Playback.ImageRepositoryLocation))
            {
                applicationController.MainController.GlobalOptions.Playback.ImageRepositoryLocation = GetDefaultImageRepositoryDirectory();
            }

            return Path.Combine(applicationController.MainController.GlobalOptions.Playback.ImageRepositoryLocation, Path.GetFileName(location));
        }

        public string GetDefaultImageRepositoryDirectory()
        {
            string path = FileIo.GetAppDataPath() + ImagesLocation;
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }

        protected bool IsTooYoung(string file)
        {
            DateTime date = File.GetCreationTime(file);
            TimeSpan age = DateTime.Now - date;
            // With auto-clean on, the interval option is read as hours; otherwise the two-day
            // imageLifetime applies.
            TimeSpan maximumAge = applicationController.MainController.GlobalOptions.Playback.AutoCleanImageRepository
                ? TimeSpan.FromHours(
                    applicationController.MainController.GlobalOptions.Playback.AutoCleanImageRepositoryInterval)
                : imageLifetime;

            return age < maximumAge;
        }

        protected string GetMediaName(string url, string folder, string extension)
        {
            // The name is capped at 200 minus the folder length; the extension is not counted.
            // With a 50-character folder, a 170-character name loses its first 20 characters,
            // keeping the tail.
            int maximumStringLength = 200 - folder.Length;

            string mediaName = url.Replace("/", "").Replace(":", "");

            int diff = mediaName.Length - maximumStringLength;
            if (diff > 0)
            {
                mediaName = mediaName.Remove(0, diff);
            }

            //Weird invalid characters
            var badDirChars = Path.GetInvalidFileNameChars().ToList();
            // Trimming happens before this removal, so the final name can end up shorter than the
            // cap. A character listed twice is already gone after its first Replace.
            var illegalChars = mediaName.Where(badDirChars.Contains).ToList();

            foreach (var badChar in illegalChars)
            {
                mediaName = mediaName.Replace(badChar.ToString(), string.Empty);
            }

            return mediaName + extension;
        }
    }
}
