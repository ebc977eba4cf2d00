namespace Renlerix.Enterprise.SocialMedia.Objects
{
    using System;

    /// <summary>
    /// An access token and its secret. Saved in auth.csme by the BinaryFormatter and used as a
    /// dictionary key, so both sides take part in equality.
    /// </summary>
    [Serializable]
    public class AuthenticationTokens
    {
        public string Token { get; set; }

        public string TokenSecret { get; set; }

        public bool Equals(AuthenticationTokens other)
        {
            if (other == null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            return Equals(other.Token, Token) && Equals(other.TokenSecret, TokenSecret);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as AuthenticationTokens);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                return ((Token != null ? Token.GetHashCode() : 0) * 397) ^ (TokenSecret != null ? TokenSecret.GetHashCode() : 0);
            }
        }
    }
}
