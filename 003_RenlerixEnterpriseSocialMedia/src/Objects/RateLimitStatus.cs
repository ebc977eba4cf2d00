/*
 * Holds one account's remaining request allowance for timeline, list and search calls, each
 * against a fixed total of 180, and formats them for a property grid. A remaining value of -1
 * means unknown: the string properties show N/A and ShouldLog ignores that category. Raw counts
 * and percentages are hidden from browsing, and the order constants arrange the visible columns as
 * account, timeline, search, list. Equality and hashing use AccountName alone.
 */
using System.ComponentModel;
using Renlerix.Enterprise.SocialMedia.UserInterface.RateLimitStatistics;

namespace Renlerix.Enterprise.SocialMedia.Objects
{
    public class RateLimitStatus
    {
        /// <summary>
        /// Display positions passed to PropertyOrder on the visible properties.
        /// </summary>
        public const int AccountNameOrder = 0;
        public const int TimelineRefreshOrder = 1;
        public const int SearchRefreshOrder = 2;
        public const int ListRefreshOrder = 3;

        /// <summary>
        /// Fraction of the total below which ShouldLog reports a category; 0.30 of 180 is 54
        /// requests.
        /// </summary>
        private const double LoggablePercentage = .30;
        private const string NotAvailable = "N/A";

        /// <summary>
        /// Starts every category as unknown (-1) until real counts are set.
        /// </summary>
        public RateLimitStatus()
        {
            RemainingSearchLimit = -1;
            RemainingListLimit = -1;
            RemainingTimelineLimit = -1;
        }

        [Browsable(false)]
        public static int TotalListLimit
        {
            get { return 180; }
        }

        [Browsable(false)]
        public static int TotalSearchLimit
        {
            get { return 180; }
        }

        [Browsable(false)]
        public static int TotalTimelineLimit
        {
            get { return 180; }
        }

        [DisplayNameFromResource("AccountNameText")]
        [PropertyOrder(AccountNameOrder)]
        public string AccountName { get; set; }

        [Browsable(false)]
        public int RemainingListLimit { get; set; }

        [Browsable(false)]
        public double RemainingListLimitPercent
        {
            // With 90 remaining this gives 90 / 180 = 0.5. The cast avoids integer division, which
            // would yield 0.
            get { return RemainingListLimit / (double)TotalListLimit; }
        }

        [DisplayNameFromResource("ListRefreshText")]
        [PropertyOrder(ListRefreshOrder)]
        public string RemainingListLimitToString
        {
            // Values above -1 show as numbers; anything else shows as N/A.
            get { return RemainingListLimit > -1 ? RemainingListLimit.ToString() : NotAvailable; }
        }

        [Browsable(false)]
        public int RemainingSearchLimit { get; set; }

        [Browsable(false)]
        public double RemainingSearchLimitPercent
        {
            get { return RemainingSearchLimit / (double)TotalSearchLimit; }
        }

        [DisplayNameFromResource("SearchTermRefreshText")]
        [PropertyOrder(SearchRefreshOrder)]
        public string RemainingSearchLimitToString
        {
            get { return RemainingSearchLimit > -1 ? RemainingSearchLimit.ToString() : NotAvailable; }
        }

        [Browsable(false)]
        public int RemainingTimelineLimit { get; set; }

        [Browsable(false)]
        public double RemainingTimelineLimitPercent
        {
            get { return RemainingTimelineLimit / (double)TotalTimelineLimit; }
        }

        [DisplayNameFromResource("AccountsTitle")]
        [PropertyOrder(TimelineRefreshOrder)]
        public string RemainingTimelineLimitToString
        {
            get { return RemainingTimelineLimit > -1 ? RemainingTimelineLimit.ToString() : NotAvailable; }
        }

        /// <summary>
        /// Two statuses for the same account are equal whatever their counts are.
        /// </summary>
        public bool Equals(RateLimitStatus other)
        {
            if (other == null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            return Equals(other.AccountName, AccountName);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            if (obj.GetType() != typeof(RateLimitStatus))
                return false;

            return Equals((RateLimitStatus) obj);
        }

        public override int GetHashCode()
        {
            // A null AccountName hashes to 0, which matches Equals treating two null names as
            // equal.
            return AccountName == null ? 0 : AccountName.GetHashCode();
        }

        /// <summary>
        /// Returns true if any known category has less than 30% left, checking timeline, then
        /// lists, then search. Example: 50 timeline requests left is 50 / 180 ≈ 0.278, so the
        /// result is true, while 54 left is exactly 0.30 and does not count. The -1 guard keeps an
        /// unknown count, whose percentage is negative, from triggering a log.
        /// </summary>
        public bool ShouldLog()
        {
            // For Timeline
            if (RemainingTimelineLimitPercent < LoggablePercentage && RemainingTimelineLimit > -1)
                return true;

            // For Lists
            if (RemainingListLimitPercent < LoggablePercentage && RemainingListLimit > -1)
                return true;

            // For Search
            if (RemainingSearchLimitPercent < LoggablePercentage && RemainingSearchLimit > -1)
                return true;

            return false;
        }
    }
}
