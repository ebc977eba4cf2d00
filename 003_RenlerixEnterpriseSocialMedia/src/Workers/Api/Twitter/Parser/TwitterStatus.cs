/*
 * Deserialization target for one tweet; every field starts non-null, so missing JSON fields read
 * as empty values.
 */
namespace Renlerix.Enterprise.SocialMedia.Workers.Api.Twitter.Parser
{
    public class TwitterStatus
    {
        public TwitterStatus()
        {
            Created_At = string.Empty;
            Id = string.Empty;
            Text = string.Empty;
            Location = string.Empty;
            User = new TwitterUser();
            Entities = new TwitterEntities();
            Place = new TwitterPlace();
        }

        public string Created_At { get; set; }


        public string Location { get; set; }

        public TwitterPlace Place { get; set; }

        public string Id { get; set; }

        public string Text { get; set; }

        public TwitterUser User { get; set; }

        public TwitterEntities Entities { get; set; }

        public string GetLocation()
        {
            // The place name wins when set, otherwise the free-text location or an empty string;
            // e.g. Place.Full_Name "Paris, France" beats Location "home".
            return Place != null && !string.IsNullOrEmpty(Place.Full_Name) ? Place.Full_Name : Location ?? string.Empty;
        }
    }
}
