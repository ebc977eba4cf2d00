/*
 * Takes all fetching and parsing from RssApi and changes only SourceType, so items with no
 * recognised source feed title become YouToo posts.
 */
using Renlerix.Enterprise.SocialMedia.Objects;

namespace Renlerix.Enterprise.SocialMedia.Workers.Api.Rss
{
    public class YouTooApi : RssApi
    {
        public YouTooApi(ApplicationController applicationController) : base(applicationController)
        {
        }

        protected override SocialMediaDataSourceType SourceType
        {
            get { return SocialMediaDataSourceType.YouToo; }
        }
    }
}
