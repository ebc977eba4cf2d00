/*
 * Place attached to a status; its text becomes a post's Location.
 */
namespace Renlerix.Enterprise.SocialMedia.Workers.Api.Facebook.Parser
{
    public class FacebookPlace
    {
        public FacebookPlace()
        {
            Name = string.Empty;
            Location = new FacebookLocation();
        }

        public string Name { get; set; }
        public FacebookLocation Location { get; set; }

        /// <summary>
        /// Joins the name and the location text with " - ", or returns whichever part is non-empty;
        /// Name "Cafe" with City "Oslo" gives "Cafe - Oslo, ".
        /// </summary>
        public override string ToString()
        {
            string returnValue = string.Empty;
            if (!string.IsNullOrEmpty(Name))
            {
                returnValue = Name;
            }
            if (Location != null && !string.IsNullOrEmpty(Location.ToString()))
            {
                if (string.IsNullOrEmpty(returnValue))
                {
                    returnValue = Location.ToString();
                }
                else
                {
                    returnValue = string.Format("{0} - {1}", returnValue, Location);
                }
            }
            return returnValue;
        }

    }
}
