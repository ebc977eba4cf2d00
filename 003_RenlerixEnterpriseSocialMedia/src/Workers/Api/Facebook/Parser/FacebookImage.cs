/*
 * One rendition of a photo from the Graph images field.
 */
namespace Renlerix.Enterprise.SocialMedia.Workers.Api.Facebook.Parser
{
    public class FacebookImage
    {
        public FacebookImage()
        {
            Source = string.Empty; 
        }
        public string Source { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        /// <summary>
        /// Pixel area used to pick the largest rendition; for example, 600 by 400 gives 240000.
        /// </summary>
        public int Size { get { return Width*Height; } }
    }
}
