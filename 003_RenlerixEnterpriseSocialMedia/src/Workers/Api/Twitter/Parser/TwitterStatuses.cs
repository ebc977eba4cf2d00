/*
 * Root object for a statuses-wrapped tweet array; the list starts empty, so a key absent from the
 * JSON leaves no null.
 */
using System.Collections.Generic;

namespace Renlerix.Enterprise.SocialMedia.Workers.Api.Twitter.Parser
{
    public class TwitterStatuses
    {
        public TwitterStatuses()
        {
            Statuses = new List<TwitterStatus>();
        }

        public List<TwitterStatus> Statuses { get; set; }
    }
}
