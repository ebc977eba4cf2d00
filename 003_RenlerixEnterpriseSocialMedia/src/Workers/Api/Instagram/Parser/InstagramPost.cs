/*
 * Deserialization target for one media item in a feed. The constructor pre-creates every nested
 * object, so CreatePost and CreateList can read nested fields when the JSON omits them. Caption is
 * also guarded in its getter: even an explicit null assignment reads back as an empty caption, so
 * Caption.Text is always safe to read. LocationName gives an empty string for a missing location
 * or name.
 */
using System;
using System.Web.Script.Serialization;

namespace Renlerix.Enterprise.SocialMedia.Workers.Api.Instagram.Parser
{
    #region Using Directives

    #endregion

    public class InstagramPost
    {
        private InstagramCaption caption;

        public InstagramPost()
        {
            Type        = string.Empty;
            Comments    = new InstagramComments();
            Location    = new InstagramLocation();
            Created_Time= string.Empty;
            Images      = new InstagramImages();
            Videos      = new InstagramVideos();
            Caption     = new InstagramCaption();
            Id          = string.Empty;
            User        = new InstagramUser();
        }

        public InstagramCaption Caption
        {
          // Returns a fresh empty caption, without storing it, whenever the backing field is null.
          get { return caption ?? new InstagramCaption(); }
          set { caption = value; }
        }

        public InstagramComments Comments { get; set; }
        public string Created_Time { get; set; }
        public string Id { get; set; }
        public InstagramImages Images { get; set; }
        public InstagramVideos Videos { get; set; }
        public string Type { get; set; }
        public InstagramUser User { get; set; }
        public InstagramLocation Location { get; set; }

        public string LocationName
        {
            get
            {
                // Returns empty when either the location or its name is null.
                return Location != null ? Location.Name ?? string.Empty : string.Empty;
            }
        }
    }
}
