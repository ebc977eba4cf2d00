/*
 * Fits an image to a target size while keeping its aspect ratio, drawing with high-quality bicubic
 * interpolation. Scale picks ScaleDown when either side exceeds the target and ScaleUp otherwise.
 * Both work out a placement rectangle and draw into a new 32-bit ARGB bitmap through
 * DrawInnerImage. The caller receives the new bitmap, and the source image is not disposed here.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Renlerix.Enterprise.SocialMedia.Workers
{
    public static class ImageScaler
    {
        public static Image Scale(Image image, Size imageObjectSize)
        {
            // Exceeding the target in either dimension means shrinking, so 800x100 into 200x200
            // goes to ScaleDown even though its height fits.
            if (image.Width > imageObjectSize.Width || image.Height > imageObjectSize.Height)
            {
                return ScaleDown(image, imageObjectSize);
            }

            return ScaleUp(image, imageObjectSize);
        }

        /// <summary>
        /// Stretches the image into innerImageBounds on the target; the Graphics is disposed here,
        /// but the target stays with the caller.
        /// </summary>
        private static void DrawInnerImage(Image image, Bitmap target, Rectangle innerImageBounds)
        {
            using (Graphics graphic = Graphics.FromImage(target))
            {
                graphic.PixelOffsetMode = PixelOffsetMode.HighQuality;
                graphic.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphic.DrawImage(image, innerImageBounds);
            }
        }

        /// <summary>
        /// Letterboxes the image into a bitmap of exactly imageObjectSize: it is fitted to one side
        /// and centred on the other. For example, 400x200 into 100x100 gives newHeight 0.5*100 =
        /// 50, which fits, so the bounds are 100x50 at Y = 50-25 = 25.
        /// </summary>
        private static Image ScaleDown(Image image, Size imageObjectSize)
        {
            var innerImageBounds = new Rectangle(new Point(0, 0), imageObjectSize);

            if (image.Width > image.Height)
            {
                int newHeight = (int)(((float)image.Height / (float)image.Width) * imageObjectSize.Width);

                // Fitting a wide image to the width can still overflow a flat box, and then it is
                // fitted to the height instead. For example, 300x200 into 100x50 gives newHeight
                // 66 > 50, so width = 1.5*50 = 75 and X = 50-37 = 13.
                if (newHeight > imageObjectSize.Height)
                {
                    innerImageBounds.Width = (int)(((float)image.Width / (float)image.Height) * imageObjectSize.Height);
                    innerImageBounds.X = imageObjectSize.Width / 2 - innerImageBounds.Width / 2;
                }
                else
                {
                    innerImageBounds.Height = newHeight;
                    innerImageBounds.Y = imageObjectSize.Height / 2 - innerImageBounds.Height / 2;
                }
            }
            else
            {
                // Tall or square images are fitted to the height first; for example, 200x400 into
                // 100x100 gives width 50 at X = 50-25 = 25.
                int newWidth = (int)(((float)image.Width / (float)image.Height) * imageObjectSize.Height);

                if (newWidth > imageObjectSize.Width)
                {
                    innerImageBounds.Height = (int)(((float)image.Height / (float)image.Width) * imageObjectSize.Width);
                    innerImageBounds.Y = imageObjectSize.Height / 2 - innerImageBounds.Height / 2;
                }
                else
                {
                    innerImageBounds.Width = newWidth;
                    innerImageBounds.X = imageObjectSize.Width / 2 - innerImageBounds.Width / 2;
                }
            }

            var target = new Bitmap(imageObjectSize.Width, imageObjectSize.Height, PixelFormat.Format32bppArgb);
            DrawInnerImage(image, target, innerImageBounds);

            return target;
        }

        /// <summary>
        /// Never enlarges the image. It grows the canvas around the image's own size to the
        /// target's aspect ratio and draws the image at original size at the computed offset. For
        /// example, 100x50 into 200x200 gives newHeight 100 ≥ 50, so the bitmap is 100x100 with the
        /// image at Y = 50-25 = 25.
        /// </summary>
        private static Image ScaleUp(Image image, Size imageObjectSize)
        {
            var innerImageBounds = new Rectangle(new Point(0, 0), image.Size);

            if (image.Width > image.Height)
            {
                int newHeight = (int)(((float)imageObjectSize.Height / (float)imageObjectSize.Width) * image.Width);

                // If matching the target's ratio would make the canvas shorter than the image, it
                // widens instead. For example, 100x60 into 200x100 gives newHeight 50 < 60, so
                // width = 2*60 = 120 and X = 60-50 = 10.
                if (newHeight < image.Height)
                {
                    innerImageBounds.Width = (int)(((float)imageObjectSize.Width / (float)imageObjectSize.Height) * image.Height);
                    innerImageBounds.X = innerImageBounds.Width / 2 - image.Width / 2;
                }
                else
                {
                    innerImageBounds.Height = newHeight;
                    innerImageBounds.Y = innerImageBounds.Height / 2 - image.Height / 2;
                }
            }
            else
            {
                int newWidth = (int)(((float)imageObjectSize.Width / (float)imageObjectSize.Height) * image.Height);

                if (newWidth < image.Width)
                {
                    innerImageBounds.Height = (int)(((float)imageObjectSize.Height / (float)imageObjectSize.Width) * image.Width);
                    innerImageBounds.Y = innerImageBounds.Height / 2 - image.Height / 2;
                }
                else
                {
                    innerImageBounds.Width = newWidth;
                    innerImageBounds.X = innerImageBounds.Width / 2 - image.Width / 2;
                }
            }

            // Unlike ScaleDown, the bitmap's size comes from the image and not from
            // imageObjectSize; only its aspect ratio matches the target.
            var target = new Bitmap(innerImageBounds.Width, innerImageBounds.Height, PixelFormat.Format32bppArgb);
            var innerImageBounds2 = new Rectangle(innerImageBounds.X, innerImageBounds.Y, image.Width, image.Height);

            DrawInnerImage(image, target, innerImageBounds2);

            return target;
        }
    }
}
