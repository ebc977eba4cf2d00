/*
 * Deserialization target for one status in the mixed feed, holding Twitter, Facebook and Instagram
 * fields in one flat shape; which of them are filled depends on the Network value. The constructor
 * gives every string an empty default and every nested object a new instance, so fields absent
 * from the JSON read as empty rather than null.
 */
using Renlerix.Enterprise.SocialMedia.Workers.Api.Facebook.Parser;
using Renlerix.Enterprise.SocialMedia.Workers.Api.Instagram.Parser;
using Renlerix.Enterprise.SocialMedia.Workers.Api.Twitter.Parser;

namespace Renlerix.Enterprise.SocialMedia.Workers.Api.MassRelevance.Parser
{
    public class MassRelevanceStatus
    {
        private InstagramCaption caption;

        public MassRelevanceStatus()
        {
            Network = string.Empty;
            Created_At = string.Empty;
            Text = string.Empty;
            Entities = new TwitterEntities();
            Facebook_Id = string.Empty;
            Message = string.Empty;
            From = new FacebookUser();
            Updated_Time = string.Empty;
            Fb_page = string.Empty;
            Type = string.Empty;
            Picture = string.Empty;
            Object_Id = string.Empty;
            Images = new InstagramImages();
            Caption = new InstagramCaption();
            User = new MassRelevanceUser();
            Created_Time = string.Empty;
            Id = string.Empty;
        }

        public string Network { get; set; }
        public string Text { get; set; }
        public string Created_At { get; set; }
        public TwitterEntities Entities { get; set; }
        public string Facebook_Id { get; set; }
        public string Message { get; set; }
        public FacebookUser From { get; set; }
        public string Fb_page { get; set; }
        public string Updated_Time { get; set; }
        public string Type { get; set; }
        public string Picture { get; set; }
        public string Object_Id { get; set; }
        public InstagramImages Images { get; set; }

        public InstagramCaption Caption
        {
            // When the JSON sets caption to null, the getter returns a fresh empty caption on each
            // read, so Caption.Text can be read without a null check; changes made to that
            // returned object are not stored.
            get { return caption ?? new InstagramCaption(); }
            set { caption = value; }
        }

        public MassRelevanceUser User { get; set; }
        public string Created_Time { get; set; }
        public string Id { get; set; }
    }
}
