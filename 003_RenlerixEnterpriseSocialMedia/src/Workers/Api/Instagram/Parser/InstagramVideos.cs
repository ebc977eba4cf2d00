using System.Web.Script.Serialization;

namespace Renlerix.Enterprise.SocialMedia.Workers.Api.Instagram.Parser
{
    #region Using Directives

    #endregion

    /// <summary>
    /// Video renditions of a post; ConvertToPostVideo tries the standard one first, then the low
    /// one. Both are pre-created.
    /// </summary>
    public class InstagramVideos
    {
        public InstagramVideos()
        {
            Low_Resolution      = new InstagramVideo();
            Standard_Resolution = new InstagramVideo();
        }
        
        public InstagramVideo Low_Resolution { get; set; }
        public InstagramVideo Standard_Resolution { get; set; }
    }
}
