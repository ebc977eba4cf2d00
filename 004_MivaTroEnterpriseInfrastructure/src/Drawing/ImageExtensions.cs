/*
 * Image helpers built on GDI+: fitted, centered and fixed-height thumbnails, a red/blue channel
 * swap and a grayscale copy through color matrices, JPEG saving at a chosen quality, and
 * conversion to and from byte arrays. The static constructor builds the shared swap attributes and
 * looks up the JPEG encoder once. SwapRedAndBlue and SaveJpeg depend on those fields, and
 * ToByteArray calls SaveJpeg for large opaque images. Each method that returns an Image hands back
 * a new object that the caller owns and must dispose.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace MivaTro.Enterprise.Infrastructure.Drawing
{
	public static class ImageExtensions
	{
		/// <summary>
		/// Shared by every SwapRedAndBlue call and built once in the static constructor.
		/// </summary>
		private static readonly ImageAttributes swapRedAndBlueAttributes;
		/// <summary>
		/// Null if GDI+ reports no encoder whose format is JPEG.
		/// </summary>
		private static readonly ImageCodecInfo jpegImageCodecInfo;

		static ImageExtensions ()
		{
			// Row i is the input channel (R, G, B, A, offset) and column j is the output channel,
			// so red feeds blue and blue feeds red, while green and alpha pass through unchanged.
			ColorMatrix colorMatrix = new ColorMatrix(new[] {
				new [] { 0.0F, 0.0F, 1.0F, 0.0F, 0.0F },
				new [] { 0.0F, 1.0F, 0.0F, 0.0F, 0.0F },
				new [] { 1.0F, 0.0F, 0.0F, 0.0F, 0.0F },
				new [] { 0.0F, 0.0F, 0.0F, 1.0F, 0.0F },
				new [] { 0.0F, 0.0F, 0.0F, 0.0F, 1.0F }
			});

			swapRedAndBlueAttributes = new ImageAttributes();
			swapRedAndBlueAttributes.SetColorMatrix(colorMatrix);

			jpegImageCodecInfo = ImageCodecInfo.GetImageEncoders().FirstOrDefault(item => item.FormatID == ImageFormat.Jpeg.Guid);
		}

		/// <summary>
		/// Fits the image inside size while keeping its aspect ratio, and centers it; the part of
		/// the bitmap the image does not cover is left undrawn. A square image takes neither branch
		/// and is stretched to the full size.
		/// </summary>
		public static Image GetThumbnail(this Image image, Size size)
		{
			Bitmap thumbnail = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb);

			using (Graphics graphics = Graphics.FromImage(thumbnail))
			{
				Rectangle bounds = new Rectangle(new Point(), size);

				if (image.Width > image.Height)
				{
					// Landscape images scale to the full width first: 400x200 into 100x100 gives
					// height 50 and Y 25. If that is too tall, as with 400x200 into 200x50 (height
					// 100), the image scales to the full height instead: width 100, X 50, Y 0.
					bounds.Height = size.Width * image.Height / image.Width;
					if (bounds.Height > size.Height)
					{
						bounds.Height = size.Height;
						bounds.Width = size.Height * image.Width / image.Height;
						bounds.X = (size.Width / 2) - (bounds.Width / 2);
					}
					bounds.Y = (size.Height / 2) - (bounds.Height / 2);
				}
				else if (image.Height > image.Width)
				{
					// Portrait mirrors the landscape case with width and height swapped; integer
					// division rounds the scaled side down.
					bounds.Width = size.Height * image.Width / image.Height;
					if (bounds.Width > size.Width)
					{
						bounds.Width = size.Width;
						bounds.Height = size.Width * image.Height / image.Width;
						bounds.Y = (size.Height / 2) - (bounds.Height / 2);
					}
					bounds.X = (size.Width / 2) - (bounds.Width / 2);
				}

				// High-quality pixel offset and bicubic interpolation smooth the rescaled result;
				// GetCenteredThumbnail draws without scaling and does not set them.
				graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
				graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;

				graphics.DrawImage(image, bounds);
			}

			return thumbnail;
		}

		/// <summary>
		/// The image is drawn at its own pixel size with no scaling, so a 50x30 image in 100x100
		/// lands at (25, 35). A larger image gets negative offsets and loses its edges.
		/// </summary>
		public static Image GetCenteredThumbnail(this Image image, Size size)
		{
			Bitmap thumbnail = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb);

			using (Graphics graphics = Graphics.FromImage(thumbnail))
			{
				// Use the image's bounds directly to keep the image dimension intact.
				Rectangle bounds = new Rectangle(new Point(), image.Size);

				// Inscribe the image inside the thumbnail, centering it horizontally and vertically (padding will be added to achieve aspect ratio).
				bounds.X = (size.Width / 2) - (bounds.Width / 2);
				bounds.Y = (size.Height / 2) - (bounds.Height / 2);
				
				graphics.DrawImage(image, bounds);
			}
			
			return thumbnail;
		}
		
		/// <summary>
		/// Throws DivideByZeroException for a zero-height image; the width rounds down, so a 3x2
		/// image at height 1 is 1 pixel wide.
		/// </summary>
		public static Image GetThumbnailFixedHeight(this Image image, int height)
		{
			// Width scaled to keep the aspect ratio, e.g. a 400x200 image at height 50 is 100
			// wide.
			int width = height * image.Width / image.Height;
			
			Bitmap thumbnail = new Bitmap(width, height, PixelFormat.Format32bppArgb);
			
			using (Graphics graphics = Graphics.FromImage(thumbnail))
			{
				Rectangle bounds = new Rectangle(0, 0, width, height);
				
				graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
				graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
				
				graphics.DrawImage(image, bounds);
			}
			
			return thumbnail;
		}
		
		public static Image SwapRedAndBlue(this Image image)
		{
			// The copy keeps the source pixel format; Graphics.FromImage throws for indexed
			// formats, so such sources fail here.
			Bitmap swapped = new Bitmap(image.Width, image.Height, image.PixelFormat);
			
			using (Graphics graphics = Graphics.FromImage(swapped))
			{
				Rectangle bounds = image.Size.ToRectangle();
				// The source rectangle is the whole image in pixels, and the shared attributes
				// apply the red/blue swap while drawing.
				graphics.DrawImage(image, bounds, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, swapRedAndBlueAttributes);
			}
			
			return swapped;
		}
		
		public static void SaveJpeg(this Image image, Stream stream, int quality)
		{
			EncoderParameters parameters = new EncoderParameters(1);
			// The long cast selects the 64-bit value overload, which is the type the JPEG quality
			// parameter takes; quality runs from 0 to 100.
			parameters.Param[0] = new EncoderParameter(Encoder.Quality, (long)quality);
			
			image.Save(stream, jpegImageCodecInfo, parameters);
		}
		
		public static void SaveJpeg(this Image image, string file, int quality)
		{
			// FileMode.Create overwrites any existing file at that path.
			using (FileStream stream = new FileStream(file, FileMode.Create, FileAccess.Write))
			{
				image.SaveJpeg(stream, quality);
			}
		}

		public static Image GetGrayscale(this Image image)
		{
			Bitmap grayscale = new Bitmap(image.Width, image.Height);
			Graphics g = Graphics.FromImage(grayscale);

			// Each output channel is 0.3R + 0.59G + 0.11B. The weights sum to 1, so white stays
			// white, and pure red gives 76.5 in each channel before rounding; alpha passes
			// through.
			ColorMatrix colorMatrix = new ColorMatrix(new[] 
			{
				new[] { 0.3f, 0.3f, 0.3f, 0, 0 },
				new[] { 0.59f, 0.59f, 0.59f, 0, 0 },
				new [] { 0.11f, 0.11f, 0.11f, 0, 0 },
				new [] { 0f, 0f, 0f, 1f, 0 },
				new [] { 0f, 0f, 0f, 0, 1 }
            });

			ImageAttributes attributes = new ImageAttributes();

			attributes.SetColorMatrix(colorMatrix);

			g.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
			g.Dispose();
			
			return grayscale;
		}
		
		public static byte[] ToByteArray(this Image image)
		{
			// A null image yields an empty array, and ToImage cannot turn that back into an image.
			if (image == null) return new byte[0];
			
			using (MemoryStream stream = new MemoryStream())
			{
				try
				{
					// Check for large images without transparency that should be converted to JPEG.
					if ((image.Width * image.Height) > 2304 && (image.Flags & (int)ImageFlags.HasAlpha) == 0)
					{
						// Taken when the image has more than 2304 pixels (48x48), e.g. 49x49 =
						// 2401. The image is redrawn into a 24-bit RGB bitmap, which also drops
						// any palette, and saved as JPEG at quality 100.
						using (Bitmap bitmap = new Bitmap(image.Width, image.Height, PixelFormat.Format24bppRgb))
						{
							using (Graphics graphics = Graphics.FromImage(bitmap))
							{
								Rectangle bounds = new Rectangle(new Point(), bitmap.Size);
								
								graphics.DrawImage(image, bounds, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);
							}
							
							bitmap.SaveJpeg(stream, 100);
						}
					}
					// Otherwise save the image untouched as a PNG.
					else
					{
						image.Save(stream, ImageFormat.Png);
					}
				}
				catch
				{
				}
				
				// If encoding threw, the empty catch lets whatever reached the stream, possibly
				// nothing, be returned.
				return stream.ToArray();
			}
		}
		
		/// <summary>
		/// Image.FromStream needs its stream kept open for the image's lifetime, so this stream is
		/// left open.
		/// </summary>
		public static Image ToImage(this byte[] bytes)
		{
			MemoryStream stream = new MemoryStream(bytes);
			// Image.FromStream throws ArgumentException when the bytes are not in a format GDI+
			// can read.
			return Image.FromStream(stream);
		}

	}
}
