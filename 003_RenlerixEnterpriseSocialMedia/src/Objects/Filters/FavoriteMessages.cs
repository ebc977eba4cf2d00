namespace Renlerix.Enterprise.SocialMedia.Objects.Filters
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    using Renlerix.Enterprise.SocialMedia.Properties;

    /// <summary>
    /// Contains information about favorite posts
    /// </summary>
    public class FavoriteMessages : IFilterType
    {
        /// <summary>
        /// ID that identifies this filter type
        /// </summary>
        public const String FavoriteMessagesId = "FavoriteMessages";

        /// <summary>
        /// Initializes a new instance of the <see cref="FavoriteMessages"/> class
        /// </summary>
        public FavoriteMessages()
        {
            // A fixed Id makes every FavoriteMessages instance equal to every other one, since
            // equality and hashing use only Id.
            Id = FavoriteMessagesId;
            // The display name comes from resources, so it follows the UI language rather than the
            // saved data.
            Name = Resources.FavoritesText;
            Posts = new List<UserPost>();
            // Favorites are not tied to any social media service, so the source type is None.
            FilterType = FilterType.Favorites;
            SocialMediaDataSourceType = SocialMediaDataSourceType.None;
        }

        /// <summary>
        /// Not used in this class
        /// </summary>
        [XmlIgnore]
        public String AccessToken
        {
            // Favorites have no service login, so the token is always empty.
            get
            {
                return String.Empty;
            }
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
        /// ID that identifies this filter
        /// </summary>
        public String Id
        {
            get;
            set;
        }

        /// <summary>
        /// The name being displayed for this filter
        /// </summary>
        public String Name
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
        /// Adds a <see cref="UserPost"/> to the temporary list
        /// </summary>
        /// <param name="post">The UserPost in question</param>
        /// <returns>True if the post was successfully added, else False</returns>
        public Boolean Add(UserPost post)
        {
            // Duplicate posts are rejected, so the list holds each post at most once as judged by
            // UserPost equality.
            if(!Contains(post))
            {
                Posts.Add(post);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Clones the current instance
        /// </summary>
        /// <returns>Returns a clone of the current instance</returns>
        public IFilterType Clone()
        {
            // The copy starts with an empty post list; only the filter settings are copied.
            return new FavoriteMessages
                       {
                           Name = Name,
                           Id = Id,
                           Posts = new List<UserPost>(),
                           SocialMediaDataSourceType = SocialMediaDataSourceType,
                           FilterType = FilterType
                       };
        }

        /// <summary>
        /// Checks if the post is in the list
        /// </summary>
        /// <param name="post">The UserPost in question</param>
        /// <returns>True if the UserPost can be found in the list, else False</returns>
        public Boolean Contains(UserPost post)
        {
            // Uses UserPost equality, so a post that is a different object but equal still counts
            // as present.
            return Posts.Contains(post);
        }

        /// <summary>
        /// Checks to see if two instances are equal
        /// </summary>
        /// <param name="obj">Ther instance of which the instance should be compared to</param>
        /// <returns>True if the instances are equal, else False</returns>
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
            // Exact type check, so a subclass instance is never equal to this one.
            if(obj.GetType() != GetType())
            {
                return false;
            }
            // Calls the protected overload, which compares Id only.
            return Equals((FavoriteMessages)obj);
        }

        /// <summary>
        /// Gets the hash code of this instance
        /// </summary>
        /// <returns>the hashcode of the string, or 0 if String is null</returns>
        public override Int32 GetHashCode()
        {
            // A null Id hashes to 0 so it stays consistent with Equals on two null Ids.
            if(Id == null)
            {
                return 0;
            }
            return Id.GetHashCode();
        }

        /// <summary>
        /// Removes the specified from the collection
        /// </summary>
        /// <param name="post">The post in question</param>
        /// <returns>true if post was successfully removed from filter else false</returns>
        public Boolean Remove(UserPost post)
        {
            // Removes only the first matching post; Add keeps the list free of duplicates.
            return Posts.Remove(post);
        }

        /// <summary>
        /// Remove posts by user from collection
        /// </summary>
        /// <param name="user">The user in question</param>
        /// <returns>number of posts removed</returns>
        public Int32 RemovePostsBy(String user)
        {
            // Exact, case-sensitive match on the user name; returns 0 when nothing matches.
            return Posts.RemoveAll(i => i.User == user);
        }

        /// <summary>
        /// Gets the name of the current instance
        /// </summary>
        /// <returns>Name of current instance</returns>
        public override String ToString()
        {
            return Name;
        }

        /// <summary>
        /// Only Id decides equality; Name and Posts are ignored.
        /// </summary>
        protected bool Equals(FavoriteMessages other)
        {
            return String.Equals(Id, other.Id);
        }
    }
}
