namespace Renlerix.Enterprise.SocialMedia.Objects.Filters
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    using Renlerix.Enterprise.SocialMedia.Common.OAuthLibrary;

    /// <summary>
    /// Contains information about an account
    /// </summary>
    public class Account : IFilterType
    {
        /// <summary>
        /// ID that identifies the account filter
        /// </summary>
        public const String AccountId = "AccountId";

        /// <summary>
        /// Initializes a new instance of the <see cref="Account"/> class
        /// </summary>
        public Account()
        {
            // Every account starts with the same shared Id; equality uses Name and source type
            // instead.
            Id = AccountId;
            Posts = new List<UserPost>();
        }

        /// <summary>
        /// Gets or sets the authenticator used to make requests to the social media service.
        /// </summary>
        [XmlIgnore]
        public OAuthManager Authenticator { get; set; }
        
        /// <summary>
        /// Gets a value indicating whether this account instance has been authenticated for use with the application.
        /// </summary>
        [XmlIgnore]
        public Boolean Authenticated => Authenticator != null;

        /// <summary>
        /// Gets or sets the data source stream information for the instagram account.
        /// </summary>
        public DataSourceStreamInfo DataSourceStreamInfo { get; set; }

        /// <summary>
        /// Gets or sets the RSS information.
        /// </summary>
        /// <value>The RSS information.</value>
        public RssFeedInfo RssFeedInfo { get; set; }

        /// <summary>
        /// Gets the access token of the account
        /// </summary>
        [XmlIgnore]
        public String AccessToken => Authenticated ? Authenticator.Token : String.Empty;

        /// <summary>
        /// The name given by the social media service to the filter
        /// </summary>
        public String Name
        {
            get; 
            set;
        }

        /// <summary>
        /// ID that identifies a filter
        /// </summary>
        public String Id
        {
            get; 
            set;
        }

        /// <summary>
        /// All the posts collected by the filter
        /// </summary>
        public List<UserPost> Posts
        {
            get;
            set;
        }   

        /// <summary>
        /// Type of social media account that this filter contains posts for
        /// </summary>
        public SocialMediaDataSourceType SocialMediaDataSourceType
        {
            get;
            set;
        }

        /// <summary>
        /// The type of filter
        /// </summary>
        public FilterType FilterType
        {
            get;
            set;   
        }

        /// <summary>
        /// Clones the current instance
        /// </summary>
        /// <returns>Returns a clone of the current instance</returns>
        public IFilterType Clone()
        {
            // The copy shares the same authenticator and info objects instead of new copies, so
            // changes through one show in the other.
            return new Account
                       {
                           Authenticator = Authenticator,
                           Id = Id,
                           Name = Name,
                           Posts = new List<UserPost>(),
                           SocialMediaDataSourceType = SocialMediaDataSourceType,
                           FilterType = FilterType,
                           DataSourceStreamInfo = DataSourceStreamInfo,
                           RssFeedInfo = RssFeedInfo
                       };
        }

        /// <summary>
        /// Gets the name of the current instance
        /// </summary>
        /// <returns>Name of current instance</returns>
        public override String ToString()
        {
            return Name;
        }


        #region Equality members


        /// <summary>
        /// Two accounts are equal when their name and source type match; Id and Posts are ignored.
        /// </summary>
        public Boolean Equals(Account other)
        {
            if(ReferenceEquals(null, other))
            {
                return false;
            }
            if(ReferenceEquals(this, other))
            {
                return true;
            }
            // Name compare is case-sensitive; a null Name equals only another null Name.
            return Equals(other.Name, Name) && Equals(other.SocialMediaDataSourceType, SocialMediaDataSourceType);
        }

        public override Boolean Equals(Object obj)
        {
            if(ReferenceEquals(null, obj))
            {
                return false;
            }
            if(ReferenceEquals(this, obj))
            {
                return true;
            }
            // Exact type check, so a subclass instance is never equal to an Account.
            if(obj.GetType() != typeof(Account))
            {
                return false;
            }
            return Equals((Account)obj);
        }

        /// <summary>
        /// Generates the hash code for the current instance
        /// </summary>
        /// <returns>returns hash code of current instance</returns>
        public override Int32 GetHashCode()
        {
            // Overflow from the multiply wraps instead of throwing. The result must stay in line
            // with Equals, so it hashes only Name and source type.
            unchecked
            {
                return ((Name != null ? Name.GetHashCode() : 0) * 397) ^ SocialMediaDataSourceType.GetHashCode();
            }
        }

        /// <summary>
        /// Restores information from another account
        /// </summary>
        /// <param name="account">The account in question</param>
        public void RestoreInfoFrom(Account account)
        {
            // Shares references, so the two accounts then point at the same info objects.
            RssFeedInfo = account.RssFeedInfo;
            DataSourceStreamInfo = account.DataSourceStreamInfo;
        }


        #endregion
    }
}
