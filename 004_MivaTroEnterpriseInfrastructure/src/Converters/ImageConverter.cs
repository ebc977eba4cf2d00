/*
 * Turns images into byte arrays and back through one shared System.Drawing.ImageConverter and
 * swallows every exception. A failed encoding gives an empty array and a failed decoding gives
 * null, so an empty array round-trips to null.
 */
namespace MivaTro.Enterprise.Infrastructure.Converters
{
    using System;
    using System.Drawing;

    public static class ImageConverter
    {
        private static readonly System.Drawing.ImageConverter Converter = new System.Drawing.ImageConverter();

        public static byte[] ConvertToBytes(Image image)
        {
            try
            {
                return (byte[])Converter.ConvertTo(image, typeof(byte[]));
            }
            catch (Exception)
            {
                return new byte[0];
            }
        }

        public static Image ConvertToImage(byte[] bytes)
        {
            try
            {
                // A null array throws here and is caught, so it also yields null.
                if (bytes.Length == 0)
                {
                    return null;
                }

                return (Image)Converter.ConvertFrom(bytes);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
