/*
 * A UserPost of Moderator type that also keeps RTF-formatted text. Equality and hashing are those
 * of UserPost, based on Id and PostType. Both copy paths carry RtfFormat along with the base
 * fields.
 */
namespace Renlerix.Enterprise.SocialMedia.Objects
{
    public class ModeratorPost : UserPost
    {
        #region Constructors and Destructors

        public ModeratorPost()
        {
            PostType = SocialMediaDataSourceType.Moderator;
        }

        #endregion

        #region Public Properties

        public string RtfFormat { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Delegates to UserPost's comparison of Id and PostType; a null argument yields false.
        /// </summary>
        public bool Equals(ModeratorPost other)
        {
            return base.Equals(other);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            // An object that is not a ModeratorPost becomes null through the as cast and so
            // compares unequal.
            return Equals(obj as ModeratorPost);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void CloneFrom(UserPost post)
        {
            // The argument must be a ModeratorPost; any other UserPost makes this cast throw.
            var modPost = (ModeratorPost) post;

            RtfFormat = modPost.RtfFormat;

            base.CloneFrom(modPost);
        }

        /// <summary>
        /// Builds a new ModeratorPost from the fields listed. PostVideo is cloned, so the copy does
        /// not share its video object with this post.
        /// </summary>
        public ModeratorPost Clone()
        {
            return new ModeratorPost
                   {
                       User = User,
                       AvatarLocation = AvatarLocation,
                       Text = Text,
                       CreatedAt = CreatedAt,
                       Id = Id,
                       Outputted = Outputted,
                       RtfFormat = RtfFormat,
                       AvatarUrl = AvatarUrl,
                       RealName = RealName,
                       ImageType = ImageType,
                       OriginalText = OriginalText,
                       PostType = PostType,
                       PostImageUrl = PostImageUrl,
                       PostImageLocation = PostImageLocation,
                       OriginalPostImageUrl = OriginalPostImageUrl,
                       PlayCount = PlayCount,
                       PostVideo = PostVideo.Clone()
                   };
        }

        #endregion
    }
}
