/*
 * Carries a video's URL, location and pixel size; Clone copies all four values into a new instance
 * that can be changed on its own.
 */
namespace Renlerix.Enterprise.SocialMedia.Objects
{
    public class PostVideo
    {
        public static PostVideo Empty = new PostVideo();

        public string Url { get; set;}
        public string Location { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }

        public PostVideo Clone()
        {
            return new PostVideo(){ Height = Height, Width = Width, Url = Url, Location = Location };
        }
    }
}
