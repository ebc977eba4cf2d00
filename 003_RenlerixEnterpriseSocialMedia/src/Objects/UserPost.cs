/*
 * A social media post with its author, text, images, video and playback count. Its identity is Id
 * plus PostType, which Equals and GetHashCode both use, so collections match posts by those two
 * values whatever their content. The derived Has* flags are marked XmlIgnore and computed from the
 * stored strings. CloneFrom copies the stored fields from another post and clones its video.
 */
using System;
using System.Xml.Serialization;
using MivaTro.Enterprise.Infrastructure.Resources;

namespace Renlerix.Enterprise.SocialMedia.Objects
{
    public class UserPost
    {
        #region Constructors and Destructors

        /// <summary>
        /// Several strings start empty rather than null so the Has* checks and callers see no null
        /// there. Text, Id, User, the image URLs and CustomSource are left null. PostVideo starts
        /// as PostVideo.Empty, which HasVideo and HasVideoLocation read.
        /// </summary>
        public UserPost()
        {
            RealName = string.Empty;
            AvatarLocation = string.Empty;
            AvatarUrl = string.Empty;
            OriginalText = string.Empty;
            Category = string.Empty;
            Location = string.Empty;
            ImageType = ImageType.Original;

            PlayCount = 0;
            PostVideo = PostVideo.Empty;
        }

        #endregion

        /// <summary>
        /// Serialized with the post. LastToAirCollection raises it once per add, and its auto-move
        /// compares it to a threshold.
        /// </summary>
        public int PlayCount { get; set; }

        #region Public Properties

        public string Category { get; set; }

        [XmlIgnore]
        public int CharacterCount
        {
            // Counts the UTF-16 code units of Text, so a character outside the basic plane adds 2.
            get
            {
                if (!string.IsNullOrEmpty(Text))
                    return Text.Length;

                return 0;
            }
        }

        public DateTime CreatedAt { get; set; }

        public string Location { get; set; }

        [XmlIgnore]
        public bool HasAvatar
        {
            get { return !string.IsNullOrEmpty(AvatarLocation); }
        }

        [XmlIgnore]
        public bool HasPostImage
        {
            get { return !string.IsNullOrEmpty(PostImageUrl); }
        }

        [XmlIgnore]
        public bool HasPostImageAndLocation
        {
            // True only when the post has both an image URL and a stored image location.
            get { return HasPostImage && HasPostImageLocation; }
        }

        [XmlIgnore]
        public bool HasPostImageLocation
        {
            get { return !string.IsNullOrEmpty(PostImageLocation); }
        }

        [XmlIgnore]
        public bool HasOriginalPostImageUrl
        {
            get { return !string.IsNullOrEmpty(OriginalPostImageUrl); }
        }

        [XmlIgnore]
        public bool HasVideoAndLocation
        {
            get { return HasVideo && HasVideoLocation; }
        }

        [XmlIgnore]
        public bool HasVideo
        {
            // PostVideo must be non-null; the constructor and CloneFrom both assign it.
            get { return !string.IsNullOrEmpty(PostVideo.Url); }
        }

        [XmlIgnore]
        public bool HasVideoLocation
        {
            get { return !string.IsNullOrEmpty(PostVideo.Location); }
        }

        public string Id { get; set; }

        public string AvatarLocation { get; set; }

        public string AvatarUrl { get; set; }

        public ImageType ImageType { get; set; }

        [XmlIgnore]
        public bool IsMod
        {
            // True when Id contains the text ModMessage. Id must be set first, since Contains on a
            // null Id throws.
            get { return Id.Contains("ModMessage"); }
        }


        public string PostImageLocation { get; set; }

        public string PostImageUrl { get; set; }

        public string OriginalPostImageUrl { get; set; }

        public string OriginalText { get; set; }

        public bool Outputted { get; set; }

        public SocialMediaDataSourceType PostType { get; set; }

        public string PreUrlRemover { get; set; }

        public string RealName { get; set; }

        public string Text { get; set; }

        public string User { get; set; }

        public PostVideo PostVideo { get; set; }

        public string CustomSource { get; set; }

        public bool HasLocation
        {
            get { return !string.IsNullOrEmpty(Location); }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Copies the listed fields from post. Location, CustomSource and PreUrlRemover are not
        /// among them, so they keep this post's own values.
        /// </summary>
        public virtual void CloneFrom(UserPost post)
        {
            User = post.User;
            AvatarLocation = post.AvatarLocation;
            Text = post.Text;
            CreatedAt = post.CreatedAt;
            Id = post.Id;
            Outputted = post.Outputted;
            AvatarUrl = post.AvatarUrl;
            RealName = post.RealName;
            ImageType = post.ImageType;
            OriginalText = post.OriginalText;
            PostType = post.PostType;
            Category = post.Category;
            PostImageUrl = post.PostImageUrl;
            PostImageLocation = post.PostImageLocation;
            OriginalPostImageUrl = post.OriginalPostImageUrl;
            PlayCount = post.PlayCount;
            PostVideo = post.PostVideo.Clone();
        }

        public bool Equals(UserPost other)
        {
            if (other == null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            // Posts from different sources that share an Id are distinct.
            return Equals(other.Id, Id) && Equals(other.PostType, PostType);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            // Requires an exact type match, so a ModeratorPost passed here as an object never
            // equals a UserPost, even with the same Id and type.
            if (obj.GetType() != typeof (UserPost))
                return false;

            return Equals((UserPost) obj);
        }

        public override int GetHashCode()
        {
            // Multiplying the Id hash by 397 before the XOR spreads the two parts apart, and
            // unchecked lets the product wrap.
            unchecked
            {
                return ((Id != null ? Id.GetHashCode() : 0)*397) ^ PostType.GetHashCode();
            }
        }

        public void IncrementPlayCount()
        {
            PlayCount += 1;
        }

        public void ResetPlayCount()
        {
            PlayCount = 0;
        }

        /// <summary>
        /// Custom posts report their CustomSource, or the RssFeed name when it is empty. All other
        /// posts report their PostType's name.
        /// </summary>
        public string GetSourceName()
        {
            if (PostType == SocialMediaDataSourceType.Custom)
            {
                if (string.IsNullOrEmpty(CustomSource))
                    return SocialMediaDataSourceType.RssFeed.GetName();

                return CustomSource;
            }

            return PostType.GetName();
        }

        #endregion
    }
}
