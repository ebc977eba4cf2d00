namespace Renlerix.Enterprise.SocialMedia.Objects.Filters
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Serialization;

    /// <summary>
    /// Contains information about a User list
    /// </summary>
    public class UserList : IFilterType
    {
        /// <summary>
        /// Saved with the list and carried over by Clone.
        /// </summary>
        public DateTime CreatedAt { get; set; }

        /// <summary>
        /// ID that determines the "AllPosts" user list
        /// </summary>
        public const String AllPostsId = "AllPosts";

        /// <summary>
        /// Initializes a new instance of the <see cref="UserList"/> class
        /// </summary>
        public UserList()
        {
            Posts = new List<UserPost>();
        }

        /// <summary>
        /// Used to hold the access token from when the social media account was authenticated
        /// </summary>
        [XmlIgnore]
        public String AccessToken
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
        /// Determines whether or not this filter has a <see cref="ParentAccount"/>
        /// </summary>
        /// <returns>true if this filter has a <see cref="ParentAccount"/> else false</returns>
        [XmlIgnore]
        public Boolean HasParentAccount => ParentAccount != null;

        /// <summary>
        /// ID that identifies a filter
        /// </summary>
        public String Id
        {
            get; 
            set;
        }

        /// <summary>
        /// The name given by the social media service to the filter
        /// </summary>
        public String Name
        {
            get; 
            set;
        }

        /// <summary>
        /// The account groups that this list was created under
        /// </summary>
        public ParentAccount ParentAccount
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
        /// Clones the current instance
        /// </summary>
        /// <returns>Returns a clone of the current instance</returns>
        public IFilterType Clone()
        {
            // Shares the same ParentAccount object and starts with an empty post list.
            return new UserList
                       {
                           Name = Name,
                           Id = Id,
                           SocialMediaDataSourceType = SocialMediaDataSourceType,
                           AccessToken = AccessToken,
                           FilterType = FilterType,
                           Posts = new List<UserPost>(),
                           ParentAccount = ParentAccount,
                           CreatedAt = CreatedAt
                       };
        }

        public Boolean Equals(UserList other)
        {
            if(ReferenceEquals(null, other))
            {
                return false;
            }
            if(ReferenceEquals(this, other))
            {
                return true;
            }
            // Equality uses Id and source type only, so two lists with the same Id from different
            // services stay distinct.
            return Equals(other.Id, Id) && Equals(other.SocialMediaDataSourceType, SocialMediaDataSourceType);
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
            // Exact type check, so a subclass instance is never equal to a UserList.
            if(obj.GetType() != typeof(UserList))
            {
                return false;
            }
            return Equals((UserList)obj);
        }

        public override Int32 GetHashCode()
        {
            // Overflow wraps; hashes the same fields that Equals compares.
            unchecked
            {
                return ((Id != null ? Id.GetHashCode() : 0)*397) ^ SocialMediaDataSourceType.GetHashCode();
            }
        }

        /// <summary>
        /// Gets the name of the current instance
        /// </summary>
        /// <returns>Name of current instance</returns>
        public override String ToString()
        {
            return Name;
        }
    }
}
