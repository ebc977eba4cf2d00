/*
 * Routes a raw Twitter response to the parser registered for its kind, account or search, and
 * returns a non-null list. Empty input, an unregistered type, or any parse failure yields an empty
 * list, and failures are logged together with the data that caused them.
 */
using System.Collections.Generic;
using System.Linq;
using Renlerix.Enterprise.SocialMedia.Objects;
using Logging = MivaTro.Enterprise.Logging;

namespace Renlerix.Enterprise.SocialMedia.Workers.Api.Twitter.Parser
{
    public class TwitterParserManager
    {
        private readonly IDictionary<TwitterParserType, ITwitterParser> parsers;

        public TwitterParserManager(ApplicationController applicationController)
        {
            parsers = new Dictionary<TwitterParserType, ITwitterParser>
                          {
                              {TwitterParserType.Account, new TwitterAccountParser(applicationController)},
                              {TwitterParserType.Search, new TwitterSearchParser(applicationController)}
                          };
        }

        public List<UserPost> Parse(TwitterParserType type, string line)
        {
            var result = new List<UserPost>();
            if (string.IsNullOrEmpty(line)) return result;

            try
            {
                ITwitterParser parser;
                if (parsers.TryGetValue(type, out parser))
                {
                    // ToList forces the deferred mapping from TwitterCommonParser here, so
                    // exceptions raised for single tweets are caught below and not by the caller.
                    result = parser.Parse(line).ToList();
                }
            }
            catch (System.Exception ex)
            {
                // The whole response text is logged, and one bad tweet discards the entire batch,
                // because result still holds the initial empty list.
                Logging.LogManager.Log("TwitterParserManager", string.Format("Failed to parse tweets using the {0} parser. Data: {1}", type, line), ex, Logging.LogLevel.Error);
            }

            return result;
        }
    }
}
