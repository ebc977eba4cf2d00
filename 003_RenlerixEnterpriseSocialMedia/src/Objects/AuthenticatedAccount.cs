namespace Renlerix.Enterprise.SocialMedia.Objects
{
    using System;

    /// <summary>
    /// Key of the saved tokens: an account name and its source type. Saved in auth.csme by the
    /// BinaryFormatter, so it stays serializable.
    /// </summary>
    [Serializable]
    public class AuthenticatedAccount
    {
        public string Username { get; set; }

        public SocialMediaDataSourceType AccountType { get; set; }

        public bool Equals(AuthenticatedAccount other)
        {
            if (other == null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            return Equals(other.Username, Username) && other.AccountType == AccountType;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as AuthenticatedAccount);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                return ((Username != null ? Username.GetHashCode() : 0) * 397) ^ AccountType.GetHashCode();
            }
        }
    }
}
