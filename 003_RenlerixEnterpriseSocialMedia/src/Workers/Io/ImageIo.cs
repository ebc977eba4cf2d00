/*
 * Manages the image files behind posts and playback output. It copies local images or downloads
 * remote ones into an image repository, resolves each post's avatar to a file, a configured
 * default or "None", and places default, blank and logo images in the repository and in output
 * folders. SaveImages drives the per-post work through SetImageLocation and the SaveImageFrom*
 * methods, and each of these reuses a copy that already exists before fetching again.
 * CleanImageFiles walks the repository and output folders and deletes .jpg and .png files. It
 * spares files that IsTooYoung reports, the default, blank, tab-default and logo images, and, when
 * asked, files any post still references. Repository paths come from GetOriginalImageLocation and
 * output paths from GetOutputLocation, both inherited from BaseIo.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.Drawing;
using MivaTro.Enterprise.Infrastructure.Extensions;
using MivaTro.Enterprise.Infrastructure.Objects;
using Renlerix.Enterprise.SocialMedia.Common.Factories;
using Renlerix.Enterprise.SocialMedia.Commands;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Properties;
using Renlerix.Enterprise.SocialMedia.UserInterface;
using Renlerix.Enterprise.SocialMedia.UserInterface.GlobalOptions;
using MivaTro.Enterprise.Logging;

namespace Renlerix.Enterprise.SocialMedia.Workers.Io
{
    public class ImageIo : BaseIo
    {
        public const string DefaultModeratorImageKey = "message_48.png";
        /// <summary>
        /// File name of the blank image, created in the repository and in output folders; both keep
        /// checks compare against it, so cleanup leaves it in place.
        /// </summary>
        public const string BlankImageName = "blankimage1234567890chyronshout.png";
        /// <summary>
        /// Marker stored in AvatarLocation when a post shows no avatar image.
        /// </summary>
        public const string NoImage = "None";

        private const string DefaultImageDirectoryName = "Output Images";
        private const string JpgExtension = ".jpg";
        private const string PngExtension = ".png";
        /// <summary>
        /// URL suffix that SaveImageFromUrl strips, retrying without it, when a download with it
        /// fails.
        /// </summary>
        private const string LargeTag = ":large";

        public ImageIo(ApplicationController applicationController) : base(applicationController)
        {
        }

        /// <summary>
        /// Returns the output image folder under My Documents, creating it when missing so callers
        /// can write into it at once.
        /// </summary>
        public string GetDefaultOutputImageDirectory()
        {
            string imageOutputPath = Path.Combine(FileIo.GetMyDocumentsPath(), DefaultImageDirectoryName);
            if (!Directory.Exists(imageOutputPath))
            {
                Directory.CreateDirectory(imageOutputPath);
            }
            return imageOutputPath;
        }

        /// <summary>
        /// Downloads the image at url into the repository and returns the saved path. It returns an
        /// empty string for an empty url, in offline mode without a cached copy, or on any failure.
        /// </summary>
        public string SaveImageFromUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return string.Empty;
            }

            // ".png" is added to the name unless the URL already ends with it in any case; for
            // "a.jpg" the name is built from "a.jpg" and ".png", while "a.PNG" gets no extra
            // extension.
            string extension = string.Empty;
            if (!url.ToLower().EndsWith(PngExtension))
            {
                extension = PngExtension;
            }

            string imageFilename = GetMediaName(url, applicationController.MainController.GlobalOptions.Playback.ImageRepositoryLocation, extension);
            string imageLocation = GetOriginalImageLocation(imageFilename);

            // A file already saved for the same URL is returned without a request, which is also
            // what lets offline mode still find images.
            if (File.Exists(imageLocation))
            {
                return imageLocation;
            }

            if (applicationController.OfflineMode)
            {
                return string.Empty;
            }

            try
            {
                var request = (HttpWebRequest)WebRequestFactory.Create(url, 25000);
                using (WebResponse response = request.GetResponse())
                {
                    using (Stream stream = response.GetResponseStream())
                    {
                        if (stream == null)
                        {
                            return string.Empty;
                        }

                        // Image.FromStream decodes the body before saving, so a response that is
                        // not an image throws and falls through to the catch.
                        using (Image image = Image.FromStream(stream))
                        {
                            image.Save(imageLocation);
                        }
                    }
                }
                return imageLocation;
            }
            catch (Exception)
            {
                // A URL ending in ":large" is retried once without it; for example "a.jpg:large"
                // becomes "a.jpg", which also gives a different stored file name.
                if (url.EndsWith(LargeTag))
                {
                    url = url.Remove(url.LastIndexOf(LargeTag), LargeTag.Length);
                    return SaveImageFromUrl(url); // try the default size instead
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Copies a local image into the repository under the path GetOriginalImageLocation gives
        /// and returns that path, or the existing copy if one is there. On an empty input or any
        /// load or save error it returns an empty string.
        /// </summary>
        public string SaveImageFromFile(string imageLocation)
        {
            if (!string.IsNullOrEmpty(imageLocation))
            {
                string imageName = GetOriginalImageLocation(imageLocation);
                if (File.Exists(imageName))
                {
                    return imageName;
                }
                try
                {
                    using (Image image = Image.FromFile(imageLocation))
                    {
                        image.Save(imageName);
                        return imageName;
                    }
                }
                catch (Exception)
                {
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns an in-memory copy of the file, or a 32 by 32 thumbnail when rescale is set. It
        /// returns null if the file is missing or cannot be loaded. The caller owns and must
        /// dispose the result.
        /// </summary>
        public static Image LoadImageFromFile(string filename, bool rescale = false)
        {
            try
            {
                if (File.Exists(filename))
                {
                    using (Image image = Image.FromFile(filename))
                    {
                        if (rescale)
                        {
                            return image.GetThumbnail(new Size(32, 32));
                        }
                        // Copying into a new Bitmap lets the using block dispose the FromFile
                        // image, which holds the file locked while it lives.
                        return new Bitmap(image);
                    }
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// For each post, resolves and stores the avatar and post image files with the tab's
        /// controller. Moderator posts copy their post image from a local path; other posts resolve
        /// their avatar and download their post image.
        /// </summary>
        public void SaveImages(IEnumerable<UserPost> posts, UserTabPageController controller, UserTab tab)
        {
            foreach (UserPost userPost in posts)
            {
                if (userPost.IsMod)
                {
                    if (userPost.HasPostImage)
                    {
                        string savedLocation = SaveImageFromFile(userPost.PostImageUrl);
                        // The location changes only when the post had none or the copy succeeded,
                        // so a failed copy leaves an existing location in place.
                        if (!userPost.HasPostImageLocation || !string.IsNullOrEmpty(savedLocation))
                        {
                            userPost.PostImageLocation = savedLocation;
                        }
                        controller.StoreImage(userPost.PostImageLocation);
                    }
                }
                else
                {
                    // Moderator posts skip this step, so their avatar location is stored exactly
                    // as it arrived.
                    SetImageLocation(userPost, tab);
                    if (userPost.HasPostImage)
                    {
                        string savedLocation = SaveImageFromUrl(userPost.PostImageUrl);
                        if (!userPost.HasPostImageLocation || !string.IsNullOrEmpty(savedLocation))
                        {
                            userPost.PostImageLocation = savedLocation;
                        }
                        controller.StoreImage(userPost.PostImageLocation);
                    }
                }

                controller.StoreImage(userPost.AvatarLocation);
            }
        }

        /// <summary>
        /// Cleans the repository and global output folder without a tab, then each tab's own output
        /// folder with that tab.
        /// </summary>
        public void CleanImageFiles(bool onlyIfUsed)
        {
            string globalOutputPath = applicationController.MainController.GlobalOptions.Playback.OutputImageLocation;
            CleanImageFiles(applicationController.MainController.GlobalOptions.Playback.ImageRepositoryLocation, onlyIfUsed);
            CleanImageFiles(globalOutputPath, onlyIfUsed);

            foreach (UserTab userTab in applicationController.UserTabManager.Tabs)
            {
                string userOutputPath = userTab.OutputOptions.OutputImageLocation;
                // Exact string comparison: a tab folder equal to the global one is skipped because
                // it was just cleaned; other folders are cleaned with the tab so its default image
                // counts as kept.
                if (!userOutputPath.Equals(globalOutputPath))
                {
                    CleanImageFiles(userOutputPath, onlyIfUsed, userTab);
                }
            }
        }

        /// <summary>
        /// Sets AvatarLocation, and sometimes ImageType, according to the post's ImageType; in some
        /// failure cases the location is left unchanged.
        /// </summary>
        private void SetImageLocation(UserPost userPost, UserTab tab)
        {
            switch (userPost.ImageType)
            {
                case ImageType.None:
                    userPost.AvatarLocation = NoImage;
                    break;
                case ImageType.ApplicationDefault:
                    SetImageToDefault(userPost, tab);
                    break;
                case ImageType.Original:
                    string imagePath = SaveImageFromUrl(userPost.AvatarUrl);
                    if (string.IsNullOrEmpty(imagePath))
                    {
                        // Offline, a failed download keeps whatever AvatarLocation the post
                        // already had instead of switching to the default.
                        if (applicationController.OfflineMode)
                        {
                            break;
                        }
                        SetImageToDefault(userPost, tab);
                    }
                    else
                    {
                        userPost.AvatarLocation = imagePath;
                    }
                    break;
                default:
                    // Any other image type treats AvatarLocation as a file path to copy into the
                    // repository.
                    if (!userPost.HasAvatar)
                    {
                        SetImageToNone(userPost);
                        break;
                    }

                    string location = SaveImageFromFile(userPost.AvatarLocation);
                    if (string.IsNullOrEmpty(location))
                    {
                        // If the copy failed but the avatar's folder exists on this machine, the
                        // default image replaces it; otherwise the location is left as it is.
                        if (IsLocationLocal(userPost.AvatarLocation))
                        {
                            SetImageToDefault(userPost, tab);
                        }
                    }
                    else
                    {
                        userPost.AvatarLocation = location;
                    }
                    break;
            }
        }

        /// <summary>
        /// True when the folder part of the path exists; a path that Path.GetDirectoryName rejects
        /// counts as not local.
        /// </summary>
        private bool IsLocationLocal(string fileLocation)
        {
            try
            {
                return Directory.Exists(Path.GetDirectoryName(fileLocation));
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void SetImageToNone(UserPost userPost)
        {
            userPost.ImageType = ImageType.None;
            userPost.AvatarLocation = NoImage;
        }

        /// <summary>
        /// Uses the tab's default image, then the global default, and sets the post to None when
        /// both are empty; tab may be null.
        /// </summary>
        private void SetImageToDefault(UserPost userPost, UserTab tab)
        {
            string defaultImageLocation = tab == null ? string.Empty : tab.OutputOptions.DefaultImageLocation;
            if (string.IsNullOrEmpty(defaultImageLocation))
            {
                defaultImageLocation = applicationController.MainController.GlobalOptions.Playback.DefaultImageLocation;
            }

            if (string.IsNullOrEmpty(defaultImageLocation))
            {
                SetImageToNone(userPost);
            }
            else
            {
                userPost.ImageType = ImageType.ApplicationDefault;
                // The default is referenced through its repository location, not the configured
                // source path.
                userPost.AvatarLocation = GetOriginalImageLocation(defaultImageLocation);
            }
        }

        /// <summary>
        /// Does nothing for a missing folder; otherwise each top-level file is tried on its own.
        /// </summary>
        private void CleanImageFiles(string path, bool onlyIfUsed, UserTab userTab = null)
        {
            if (!Directory.Exists(path))
            {
                return;
            }

            foreach (string file in Directory.GetFiles(path))
            {
                TryCleanImage(path, file, userTab, onlyIfUsed);
            }
        }

        /// <summary>
        /// Deletes one .jpg or .png file unless it is kept; errors are logged so the remaining
        /// files in the folder are still tried.
        /// </summary>
        private void TryCleanImage(string path, string file, UserTab userTab, bool onlyIfUsed)
        {
            try
            {
                if (Path.GetExtension(file).EqualsIgnoreCase(JpgExtension) || Path.GetExtension(file).EqualsIgnoreCase(PngExtension))
                {
                    if (IsTooYoung(file) || ShouldKeepFile(path, file, userTab, onlyIfUsed))
                    {
                        return;
                    }
                    FileIo.DeleteFile(file);
                }
            }
            catch (Exception ex)
            {
                LogManager.Log("ImageIo", string.Format("Failed to clean image file {0}.", file), ex, LogLevel.Error);
            }
        }

        /// <summary>
        /// Writes the built-in moderator image into the repository only when it is not there yet.
        /// </summary>
        public void TryCreateDefaultModImage()
        {
            string imageLocation = GetOriginalImageLocation(DefaultModeratorImageKey);
            if (!File.Exists(imageLocation))
            {
                SaveImage(ImageCacher.GetImage("message_48"), imageLocation, false);
            }
        }

        /// <summary>
        /// Saves image to location, skipping the save only when the file exists and overwrite is
        /// false; errors are logged, not thrown.
        /// </summary>
        public static void SaveImage(Image image, string location, bool overwrite)
        {
            try
            {
                // Truth table: exists and not overwrite, skip; exists and overwrite, save;
                // missing, save in either case.
                if (!(File.Exists(location) & !overwrite))
                {
                    image.Save(location);
                }
            }
            catch (Exception ex)
            {
                LogManager.Log("ImageIo", string.Format("Failed to save image to {0}", location), ex, LogLevel.Error);
            }
        }

        public void TryCreateBlankImage()
        {
            SaveImage(ImageCacher.GetImage("blank"), GetOriginalImageLocation(BlankImageName), false);
        }

        public void TryCreateOutputBlankImage(string path)
        {
            SaveImage(ImageCacher.GetImage("blank"), GetOutputLocation(path, BlankImageName), false);
        }

        /// <summary>
        /// Copies the global default, the tab's default and the logos into an output folder; tab
        /// must not be null. Only the two default images are marked resizable.
        /// </summary>
        public void TryCreateOutputImages(string path, UserTab tab)
        {
            GlobalOptionsList options = applicationController.MainController.GlobalOptions;
            LogosOptions logos = options.Logos;

            TryCreateOutputImage(options.Playback.DefaultImageLocation, path, true);
            TryCreateOutputImage(tab.OutputOptions.DefaultImageLocation, path, true);
            foreach (string location in logos.GetLocations(true))
            {
                TryCreateOutputImage(location, path, false);
            }
        }

        /// <summary>
        /// Copies one image into the output folder unless the source is empty or the target already
        /// exists.
        /// </summary>
        private void TryCreateOutputImage(string imageLocation, string path, bool resizable)
        {
            if (string.IsNullOrEmpty(imageLocation))
            {
                return;
            }

            string savedImage = GetOutputLocation(path, imageLocation);
            if (File.Exists(savedImage))
            {
                return;
            }

            using (Image originalImage = LoadImageFromFile(imageLocation))
            {
                if (originalImage == null)
                {
                    LogManager.Log("ImageIo", string.Format("Failed to create image ({0}) in output folder ({1}). Do you have access?", imageLocation, savedImage), LogLevel.Error);
                    return;
                }

                GlobalPlaybackOptions options = applicationController.MainController.GlobalOptions.Playback;
                // Resizable images are scaled to ImageWidth by ImageHeight unless
                // MaintainOriginalSize is set; everything else keeps its own size.
                using (Bitmap image = resizable && !options.MaintainOriginalSize
                                          ? new Bitmap(originalImage, options.ImageWidth, options.ImageHeight)
                                          : new Bitmap(originalImage, originalImage.Width, originalImage.Height))
                {
                    SaveImage(image, savedImage, false);
                }
            }
        }

        /// <summary>
        /// True when filename matches the output-folder copy of the global default, the blank
        /// image, the tab's default when a tab is given, or any logo.
        /// </summary>
        public bool ShouldKeepOutputImage(string path, string filename, UserTab userTab)
        {
            return ShouldKeep(GetOutputLocation(path, applicationController.MainController.GlobalOptions.Playback.DefaultImageLocation), filename)
                || ShouldKeep(GetOutputLocation(path, BlankImageName), filename)
                || ShouldKeep(userTab == null ? string.Empty : GetOutputLocation(path, userTab.OutputOptions.DefaultImageLocation), filename)
                || applicationController.MainController.GlobalOptions.Logos.GetLocations(true).Any(l => ShouldKeep(GetOutputLocation(path, l), filename));
        }

        /// <summary>
        /// Same checks as ShouldKeepOutputImage, but against repository locations and the logo list
        /// from GetLocations(false).
        /// </summary>
        private bool ShouldKeepOriginalImage(string filename, UserTab userTab)
        {
            return ShouldKeep(GetOriginalImageLocation(applicationController.MainController.GlobalOptions.Playback.DefaultImageLocation), filename)
                || ShouldKeep(GetOriginalImageLocation(BlankImageName), filename)
                || ShouldKeep(userTab == null ? string.Empty : GetOriginalImageLocation(userTab.OutputOptions.DefaultImageLocation), filename)
                || applicationController.MainController.GlobalOptions.Logos.GetLocations(false).Any(l => ShouldKeep(GetOriginalImageLocation(l), filename));
        }

        private bool ShouldKeepFile(string path, string filename, UserTab userTab, bool onlyIfUsed)
        {
            // The used-by-posts check only runs when onlyIfUsed is set, and it runs last because
            // it scans every post.
            return ShouldKeepOutputImage(path, filename, userTab) || ShouldKeepOriginalImage(filename, userTab) || (onlyIfUsed && ShouldKeepIfUsed(filename));
        }

        /// <summary>
        /// True when any post's avatar or post image location matches filename.
        /// </summary>
        private bool ShouldKeepIfUsed(string filename)
        {
            return applicationController.TabController.PostsManager.GetAllPosts().Any(i => ShouldKeep(filename, i.AvatarLocation) || ShouldKeep(filename, i.PostImageLocation));
        }

        /// <summary>
        /// Writes the bundled logos to the repository and records their paths. Each flag guards its
        /// own group and is set after it, so a group is written once, and an options object with
        /// only the first flag set still gets the later groups.
        /// </summary>
        public void TryCreateDefaultLogos(LogosOptions options)
        {
            if (!options.DefaultCreated)
            {
                options.TwitterLogoLocation = CreateDefaultLogo("twitter_logo.png", Resources.twitter_logo);
                options.FacebookLogoLocation = CreateDefaultLogo("facebook_logo.png", Resources.facebook_logo);
                options.RssLogoLocation = CreateDefaultLogo("rss_logo.png", Resources.rss_logo);
                options.ModeratorLogoLocation = CreateDefaultLogo("moderator_logo.png", Resources.moderator_logo);
                options.DefaultCreated = true;
            }

            if (!options.Update2pt6Created)
            {
                options.InstagramLogoLocation = CreateDefaultLogo("instagram_logo.png", Resources.instagram_logo);
                options.Update2pt6Created = true;
            }

            if (!options.Update2pt7Created)
            {
                options.YouTooLogoLocation = CreateDefaultLogo("youtoo_logo.png", Resources.youtoo_logo);
                options.Update2pt7Created = true;
            }
        }

        /// <summary>
        /// Returns the repository path even when SaveImage failed or skipped an existing file; an
        /// existing file is never overwritten.
        /// </summary>
        private string CreateDefaultLogo(string fileName, Image image)
        {
            string logoFile = GetOriginalImageLocation(fileName);
            SaveImage(image, logoFile, false);
            return logoFile;
        }
    }
}
