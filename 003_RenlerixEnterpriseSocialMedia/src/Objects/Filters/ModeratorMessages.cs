namespace Renlerix.Enterprise.SocialMedia.Objects.Filters
{
    using MivaTro.Enterprise.Infrastructure.Extensions;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Serialization;

    using Renlerix.Enterprise.SocialMedia.Properties;

    /// <summary>
    /// Contains information about moderator messages
    /// </summary>
    public class ModeratorMessages : IFilterType
    {
        #region constants

        /// <summary>
        /// Identifier for assigning new ids to moderator messages
        /// </summary>
        private const String IdFormat = "ModMessage{0}";

        /// <summary>
        /// ID that identifies the moderator filter
        /// </summary>
        public const String ModMessagesId = "ModMessages";

        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ModeratorMessages"/> class
        /// </summary>
        public ModeratorMessages()
        {
            // A fixed Id makes every ModeratorMessages instance equal to every other one, since
            // equality uses only Id.
            Id = ModMessagesId;
            Name = Resources.ModeratorMessages;
            Posts = new List<UserPost>();
            FilterType = FilterType.Moderator;
            // Moderator posts are not tied to any service, so the source type is None.
            SocialMediaDataSourceType = SocialMediaDataSourceType.None;
        }

        #endregion

        #region public accessors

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
            // The copy starts with an empty post list; only the filter settings are copied.
            return new ModeratorMessages
                       {
                           Name = Name,
                           Id = Id,
                           Posts = new List<UserPost>(),
                           SocialMediaDataSourceType = SocialMediaDataSourceType,
                           FilterType = FilterType
                       };
        }

        /// <summary>
        /// Not used in this class
        /// </summary>
        [XmlIgnore]
        public String AccessToken
        {
            // Moderator posts have no service login, so the token is always empty.
            get
            {
                return String.Empty;
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Generates new message_id
        /// </summary>
        /// <returns>A new message id for a post</returns>
        public String IssueNewMessageId()
        {
            // Checks the new id only against this filter's own posts.
            return IssueNewMessageId(new List<UserPost>());
        }

        /// <summary>
        /// Generates new message_id
        /// </summary>
        /// <param name="additionalPosts">posts that exist that are not contained within posts that should be considered when making a new id</param>
        /// <returns>A new message id for a post</returns>
        public String IssueNewMessageId(IEnumerable<UserPost> additionalPosts)
        {
            // Starts as true so the loop always makes at least one id.
            Boolean idTaken = true;
            String id = String.Empty;

            // Copies the extra posts into a new list so the caller's sequence is never changed by
            // adding Posts.
            List<UserPost> allPosts = additionalPosts.ToList();
            allPosts.AddRange(Posts);

            // Tries random numbers until none of the known posts use the id, for example
            // "ModMessage42"; the loop stops only when a free id is found.
            while(idTaken)
            {
                // generate random num
                id = String.Format(IdFormat, RandomExtensions.Next());

                // verify it's not taken
                idTaken = allPosts.Any(userPost => userPost.Id.Equals(id));
            }

            return id;
        }

        /// <summary>
        /// Gets the name of the current instance
        /// </summary>
        /// <returns>Name of current instance</returns>
        public override String ToString()
        {
            return Name;
        }

        public Boolean Equals(ModeratorMessages other)
        {
            if(ReferenceEquals(null, other))
            {
                return false;
            }
            if(ReferenceEquals(this, other))
            {
                return true;
            }
            // Only Id decides equality.
            return Equals(other.Id, Id);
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
            // Exact type check, so a subclass instance is never equal to this one.
            if(obj.GetType() != typeof(ModeratorMessages))
            {
                return false;
            }
            return Equals((ModeratorMessages)obj);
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
        /// Moves a post to a new index within the list
        /// </summary>
        /// <param name="post">The UserPost in question</param>
        /// <param name="newIndex">The index at which the user post should be inserted in the list</param>
        public void Move(UserPost post, Int32 newIndex)
        {
            // No change if the indexes are the same.
            int currentIndex = Posts.IndexOf(post);
            if(newIndex == currentIndex)
            {
                return;
            }
            // Once the post is removed, the items after its old place shift down by one.
            Posts.Remove(post);
            // Moving down the list: the target index drops by one to allow for the removal. For
            // example, with posts [A,B,C,D], moving A to 3 removes A, then inserts at 2, giving
            // [B,C,A,D].
            if(currentIndex < newIndex)
            {
                newIndex = newIndex - 1;
            }
            // Clipping
            if(newIndex >= Posts.Count)
            {
                Posts.Add(post);
                return;
            }
            Posts.Insert(newIndex, post);
        }

        #endregion
    }
}
