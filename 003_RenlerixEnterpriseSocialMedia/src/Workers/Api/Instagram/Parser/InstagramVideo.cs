using System.Web.Script.Serialization;

namespace Renlerix.Enterprise.SocialMedia.Workers.Api.Instagram.Parser
{
    /// <summary>
    /// One video rendition with its address and size, defaulting to empty and zero so it reads as
    /// having no URL.
    /// </summary>
    public class InstagramVideo
    {
        public InstagramVideo()
        {
            Url    = string.Empty;
            Width  = 0;
            Height = 0;
        }

        public string Url { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
    }
}
