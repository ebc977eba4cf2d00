/*
 * Passes search responses straight to TwitterCommonParser, because search results are already an
 * object with a statuses array, unlike the timelines that TwitterAccountParser wraps.
 */
using System.Collections.Generic;
using Renlerix.Enterprise.SocialMedia.Objects;

namespace Renlerix.Enterprise.SocialMedia.Workers.Api.Twitter.Parser
{
    public class TwitterSearchParser : ITwitterParser
    {
        private readonly TwitterCommonParser parser;

        public TwitterSearchParser(ApplicationController applicationController)
        {
            parser = new TwitterCommonParser(applicationController);
        }

        public IEnumerable<UserPost> Parse(string line)
        {
            return parser.Parse(line);
        }
    }
}
