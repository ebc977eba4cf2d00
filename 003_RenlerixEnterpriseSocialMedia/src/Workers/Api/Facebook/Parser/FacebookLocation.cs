/*
 * Location part of a place, shown as City and State.
 */
namespace Renlerix.Enterprise.SocialMedia.Workers.Api.Facebook.Parser
{
    public class FacebookLocation
    {
        public FacebookLocation()
        {
            City = string.Empty;
            State = string.Empty;
            Country = string.Empty;
        }

        public string City { get; set; }
        public string State { get; set; }
        public string Country { get; set; }

        /// <summary>
        /// Country is left out. An empty City gives just the State, and both empty give an empty
        /// string; City "Oslo" with an empty State gives "Oslo, ".
        /// </summary>
        public override string ToString()
        {
            var location = string.Empty;
            if (!string.IsNullOrEmpty(City))
            {
                location = string.Format("{0}, ", City);
            }
            return location + State;
        }
    }
}
