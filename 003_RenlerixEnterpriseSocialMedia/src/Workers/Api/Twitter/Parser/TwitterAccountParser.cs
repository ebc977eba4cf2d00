/*
 * Adapts a timeline response, which is a bare JSON array of tweets, to the statuses-wrapped shape
 * that TwitterCommonParser deserializes.
 */
using System.Collections.Generic;
using Renlerix.Enterprise.SocialMedia.Objects;

namespace Renlerix.Enterprise.SocialMedia.Workers.Api.Twitter.Parser
{
    public class TwitterAccountParser : ITwitterParser
    {
        /// <summary>
        /// An input of [{...}] becomes {"statuses":[{...}]}, matching TwitterStatuses.Statuses.
        /// </summary>
        private const string ResultsArrayFormat = "{{\"statuses\":{0}}}";
        private readonly TwitterCommonParser parser;

        public TwitterAccountParser(ApplicationController applicationController)
        {
            parser = new TwitterCommonParser(applicationController);
        }

        public IEnumerable<UserPost> Parse(string line)
        {
            return parser.Parse(string.Format(ResultsArrayFormat, line));
        }
    }
}
