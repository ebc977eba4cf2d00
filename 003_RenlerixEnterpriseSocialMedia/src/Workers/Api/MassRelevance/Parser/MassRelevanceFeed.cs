/*
 * Holds the statuses read from a mixed feed; Data starts as an empty list, so a new feed has no
 * null list.
 */
using System.Collections.Generic;

namespace Renlerix.Enterprise.SocialMedia.Workers.Api.MassRelevance.Parser
{
    public class MassRelevanceFeed
    {
        public MassRelevanceFeed()
        {
            Data = new List<MassRelevanceStatus>();
        }

        public List<MassRelevanceStatus> Data { get; set; }
    }
}
