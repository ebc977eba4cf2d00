namespace Renlerix.Enterprise.SocialMedia.Objects
{
    using System;

    /// <summary>
    /// A blocked post, kept by its Id and source only. TimeStamp is the time it was blocked and is
    /// not part of equality.
    /// </summary>
    public class BlacklistedPost
    {
        public BlacklistedPost()
        {
            TimeStamp = DateTime.Now;
        }

        public string Id { get; set; }

        public SocialMediaDataSourceType Source { get; set; }

        public DateTime TimeStamp { get; set; }

        public bool Equals(BlacklistedPost other)
        {
            if (other == null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            return Equals(other.Id, Id) && other.Source == Source;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as BlacklistedPost);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                return ((Id != null ? Id.GetHashCode() : 0) * 397) ^ Source.GetHashCode();
            }
        }
    }
}
