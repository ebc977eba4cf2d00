/*
 * Rescales a tab's output images and saves them into the tab's output image directory. Each image
 * is first loaded from its original copy. If that fails for any reason, the copy in a given
 * directory (or in the output directory itself) is tried, and a second failure is ignored. The
 * target size depends on whether the image is a post image and on the tab's and global playback
 * options.
 */
namespace Renlerix.Enterprise.SocialMedia.Workers.Io {
    using Objects;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using MivaTro.Enterprise.Logging;
    using System.IO;

    public class OutputImageResizer {
        private readonly ApplicationController applicationController;

        public OutputImageResizer(ApplicationController applicationController) {
            this.applicationController = applicationController;
        }

        public void Resize(UserTab tab, string originalDir) {
            // With no output directory nothing is resized, and the case is only logged at Debug
            // level.
            if (!Directory.Exists(tab.OutputOptions.OutputImageLocation)) {
                LogManager.Log(GetType().Name, string.Format("Output directory {0} does not exist, output images may not be saved", tab.OutputOptions.OutputImageLocation), LogLevel.Debug);
                return;
            }

            var output = this.applicationController.OutputImageManager.GetAll(tab);
            foreach (var image in output) {
                this.AttemptResize(image, tab, tab.OutputOptions.OutputImageLocation, originalDir);
            }
        }

        public void ResizeAll(IEnumerable<UserTab> tabs) {
            foreach (var userTab in tabs) {
                // An empty originalDir makes the fallback read from each tab's own output
                // directory.
                this.Resize(userTab, string.Empty);
            }
        }

        private void AttemptResize(OutputImage image, UserTab tab, string outputImageLocation, string originalDir) {
            try {
                // Any exception here, including the one thrown for a null bitmap, switches to the
                // output-folder source.
                this.AttemptToResizeFromOriginalFolder(image, tab, outputImageLocation);
            } catch (Exception) {
                try {
                    this.AttemptToResizeFromOutputFolder(image, tab, outputImageLocation, originalDir);
                } catch (Exception) { }
            }
        }

        private void AttemptToResizeFromOriginalFolder(OutputImage image, UserTab tab, String outputImageLocation) {
            using (var bitmap = ImageIo.LoadImageFromFile(this.applicationController.ImageIo.GetOriginalImageLocation(image.ImageLocation), false)) {
                if (bitmap == null) {
                    throw new Exception("Failed to load from file, attempt fallback.");
                }
                this.ResizeImage(tab, image, bitmap, outputImageLocation);
            }
        }

        private void AttemptToResizeFromOutputFolder(OutputImage image, UserTab tab, String outputImageLocation, String originalDir) {
            // Example: ResizeAll passes string.Empty, so the fallback source and the target
            // directory are the same and the image is rescaled in place.
            if (string.IsNullOrEmpty(originalDir)) {
                originalDir = outputImageLocation;
            }
            using (var bitmap = ImageIo.LoadImageFromFile(this.applicationController.ImageIo.GetOutputLocation(originalDir, image.ImageLocation), false)) {
                if (bitmap == null) {
                    return;
                }
                this.ResizeImage(tab, image, bitmap, outputImageLocation);
            }
        }

        private void ResizeImage(UserTab tab, OutputImage outputImage, Image image, string outputImageLocation) {
            var location = this.applicationController.ImageIo.GetOutputLocation(outputImageLocation, outputImage.ImageLocation);
            // Post images with auto-sizing on are scaled to PostImageSize. Every other image is
            // redrawn either at the playback width and height or at its recorded original
            // dimensions.
            if (outputImage.PostImage && tab.OutputOptions.AutoSizePostImage) {
                using (var newImage = ImageScaler.Scale(image, tab.OutputOptions.PostImageSize)) {
                    ImageIo.SaveImage(newImage, location, true);
                }
            } else {
              var pbOptions = this.applicationController.MainController.GlobalOptions.Playback;
#pragma warning disable 618
                // Only resizable images take the global playback dimensions, and only when the
                // original size isn't being kept. For example, a non-resizable image is always
                // redrawn at OriginalWidth by OriginalHeight.
                using (var newImage = outputImage.Resizable && !pbOptions.MaintainOriginalSize
#pragma warning restore 618
                    ? new Bitmap(image, pbOptions.ImageWidth, pbOptions.ImageHeight)
                    : new Bitmap(image, outputImage.OriginalWidth, outputImage.OriginalHeight)) {
                    ImageIo.SaveImage(newImage, location, true);
                }
            }
        }
    }
}
