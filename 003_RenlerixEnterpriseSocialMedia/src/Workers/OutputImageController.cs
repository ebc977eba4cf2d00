/*
 * Keeps a tab's output image folder in step with its posts. Each public call queues work on the
 * thread pool, checks that the tab's output directory exists, and then saves or deletes each
 * post's post image and avatar. Saving records the image and its original size in the shared
 * OutputImageManager, then writes a copy into the output folder, scaled by tab or playback
 * options. Deleting first asks ShouldKeepImage, and only then drops the record and the file.
 */
namespace Renlerix.Enterprise.SocialMedia.Workers
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using MivaTro.Enterprise.Infrastructure.Extensions;
    using Renlerix.Enterprise.SocialMedia.Objects;
    using Renlerix.Enterprise.SocialMedia.UserInterface.GlobalOptions;
    using Renlerix.Enterprise.SocialMedia.Workers.Io;
    using MivaTro.Enterprise.Logging;

    public class OutputImageController
    {
        private readonly ApplicationController applicationController;

        public OutputImageController(ApplicationController applicationController)
        {
            this.applicationController = applicationController;
        }

        /// <summary>
        /// The posts sequence is enumerated later on a pool thread, so a lazily built sequence
        /// reflects its source at that moment rather than at the time of the call. If the output
        /// directory is missing, that is logged and nothing is deleted.
        /// </summary>
        public void DeleteOutputImages(UserTab tab, IEnumerable<UserPost> posts)
        {
            ThreadPool.QueueUserWorkItem(x =>
            {
                if (!Directory.Exists(tab.OutputOptions.OutputImageLocation))
                {
                    LogManager.Log("OutputImageController", string.Format("Output directory {0} does not exist, output images may not be deleted", tab.OutputOptions.OutputImageLocation));
                    return;
                }

                foreach (var post in posts)
                {
                    this.DeleteSingleOutputImageInner(tab, post);
                }
            });
        }

        public void DeleteSingleOutputImage(UserTab tab, UserPost post)
        {
            ThreadPool.QueueUserWorkItem(x =>
            {
                if (!Directory.Exists(tab.OutputOptions.OutputImageLocation))
                {
                    LogManager.Log("OutputImageController", string.Format("Output directory {0} does not exist, output images may not be deleted", tab.OutputOptions.OutputImageLocation));
                    return;
                }

                this.DeleteSingleOutputImageInner(tab, post);
            });
        }

        public void SaveOutputImages(UserTab tab, IEnumerable<UserPost> posts)
        {
            ThreadPool.QueueUserWorkItem(x =>
            {
                if (!Directory.Exists(tab.OutputOptions.OutputImageLocation))
                {
                    LogManager.Log("OutputImageController", string.Format("Output directory {0} does not exist, output images may not be saved", tab.OutputOptions.OutputImageLocation));
                    return;
                }

                foreach (var post in posts)
                {
                    this.SaveSingleOutputImageInner(tab, post);
                }
            });
        }

        public void SaveSingleOutputImage(UserTab tab, UserPost post)
        {
            ThreadPool.QueueUserWorkItem(x =>
            {
                if (!Directory.Exists(tab.OutputOptions.OutputImageLocation))
                {
                    LogManager.Log("OutputImageController", string.Format("Output directory {0} does not exist, output images may not be saved", tab.OutputOptions.OutputImageLocation));
                    return;
                }

                this.SaveSingleOutputImageInner(tab, post);
            });
        }

        /// <summary>
        /// Maps the source path to its file in the tab's output folder. The record and the file are
        /// both kept when a default image or another tab still needs that file.
        /// </summary>
        private void DeleteSingleOutputImage(UserTab tab, string imageLocation)
        {
            var filename = this.applicationController.ImageIo.GetOutputLocation(tab.OutputOptions.OutputImageLocation, imageLocation);

            // prevent deleting required images
            if (this.ShouldKeepImage(tab, imageLocation, filename))
            {
                return;
            }
            
            this.applicationController.OutputImageManager.Remove(tab, imageLocation);

            FileIo.DeleteFile(filename);
        }

        /// <summary>
        /// The avatar is always offered for deletion. The post image is offered only when the post
        /// reports both an image and a location.
        /// </summary>
        private void DeleteSingleOutputImageInner(UserTab tab, UserPost post)
        {
            if (post.HasPostImageAndLocation)
            {
                this.DeleteSingleOutputImage(tab, post.PostImageLocation);
            }

            this.DeleteSingleOutputImage(tab, post.AvatarLocation);
        }

        /// <summary>
        /// A path already recorded for the tab is skipped entirely. Otherwise the source is loaded,
        /// recorded, and written only if its output file is not on disk yet. Any exception is
        /// logged and swallowed, so a bad image does not stop the loop over the remaining posts.
        /// </summary>
        private void SaveSingleOutputImage(string imageLocation, UserTab tab, bool postImage, bool resizable = false)
        {
            try
            {
                if (this.applicationController.OutputImageManager.Exists(tab, imageLocation))
                {
                    return;
                }

                using (var loadedImage = ImageIo.LoadImageFromFile(imageLocation, false))
                {
                    if (loadedImage == null)
                    {
                        return;
                    }

                    // The record is added before the output file check, so an image whose output
                    // file already exists is still registered with its dimensions.
                    this.applicationController.OutputImageManager.Add(tab, new OutputImage
                    {
                        ImageLocation = imageLocation,
                        OriginalHeight = loadedImage.Height,
                        OriginalWidth = loadedImage.Width,
                        Resizable = resizable,
                        PostImage = postImage
                    });

                    var filename = this.applicationController.ImageIo.GetOutputLocation(tab.OutputOptions.OutputImageLocation, imageLocation);

                    // already exists, no need to overwrite
                    if (File.Exists(filename))
                    {
                        return;
                    }

                    // When AutoSizePostImage is on, post images are scaled to the tab's
                    // PostImageSize and saved with the third flag true. All other images go
                    // through the path below with false.
                    if (postImage && tab.OutputOptions.AutoSizePostImage)
                    {
                        using (var resized = ImageScaler.Scale(loadedImage, tab.OutputOptions.PostImageSize))
                        {
                            ImageIo.SaveImage(resized, filename, true);
                        }

                        return;
                    }

                    var options = this.applicationController.MainController.GlobalOptions.Playback;
                    // Only resizable images, which here means avatars, are stretched to the
                    // playback ImageWidth by ImageHeight, and only when MaintainOriginalSize is
                    // off. For example, a 48x48 avatar with options 100x100 is saved at 100x100;
                    // in every other case a same-size copy is written.
                    using (var bitmap = resizable && !options.MaintainOriginalSize
                                            ? new Bitmap(loadedImage, options.ImageWidth, options.ImageHeight)
                                            : new Bitmap(loadedImage, loadedImage.Width, loadedImage.Height))
                    {
                        ImageIo.SaveImage(bitmap, filename, false);
                    }
                }
            }
            catch (Exception e)
            {
                // bad path or something
                LogManager.Log("OutputImageController", string.Format("Failed to save output image: {0}", imageLocation), e);
            }
        }

        private void SaveSingleOutputImageInner(UserTab tab, UserPost post)
        {
            if (post.HasPostImageAndLocation)
            {
                this.SaveSingleOutputImage(post.PostImageLocation, tab, true, false);
            }

            // An avatar equal to ImageIo.NoImage has no source file, so a blank image is requested
            // in the output folder instead of a copy.
            if (post.AvatarLocation.Equals(ImageIo.NoImage))
            {
                // no default avatar
                this.applicationController.ImageIo.TryCreateOutputBlankImage(tab.OutputOptions.OutputImageLocation);
                return;
            }

            this.SaveSingleOutputImage(post.AvatarLocation, tab, false, true);
        }

        /// <summary>
        /// Keeps the file if ImageIo.ShouldKeepOutputImage accepts it for any tab. It is also kept
        /// if a tab using the same output folder still has an output post with this exact avatar
        /// path, or if the final null-tab check accepts it. Post image paths are not compared
        /// against other posts.
        /// </summary>
        private bool ShouldKeepImage(UserTab tab, string imageLocation, string filename)
        {
            var location = tab.OutputOptions.OutputImageLocation;
            foreach (var t in this.applicationController.UserTabManager.Tabs)
            {
                // default images
                if (this.applicationController.ImageIo.ShouldKeepOutputImage(location, filename, t))
                {
                    return true;
                }

                // tab-specific images
                if (!location.Equals(t.OutputOptions.OutputImageLocation))
                {
                    // Tabs writing to another folder produce different output filenames, so their
                    // posts are not scanned.
                    continue;
                }

                var posts = this.applicationController.TabController.PostsManager.GetCopyOfOutput(t);
                if (posts.Any(x => x.AvatarLocation.Equals(imageLocation)))
                {
                    return true;
                }
            }

            return this.applicationController.ImageIo.ShouldKeepOutputImage(location, filename, null);
        }
    }
}
