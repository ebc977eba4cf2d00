namespace Renlerix.Enterprise.SocialMedia.UserInterface.Helpers
{
    using System.Drawing;

    using MivaTro.Enterprise.Infrastructure.Drawing;

    public static class ImageHelper
    {
        /// <summary>
        /// A new gray copy of the image, as drawn for disabled buttons.
        /// </summary>
        public static Bitmap ConvertToGrayScale(this Image image)
        {
            return (Bitmap)image.GetGrayscale();
        }
    }
}
