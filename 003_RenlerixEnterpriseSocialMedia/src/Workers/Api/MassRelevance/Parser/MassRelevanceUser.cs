/*
 * Holds user fields for the parser. The constructor sets every property to an empty string, so a
 * field missing from the data reads as empty, not null.
 */
namespace Renlerix.Enterprise.SocialMedia.Workers.Api.MassRelevance.Parser
{
    public class MassRelevanceUser
    {
        public MassRelevanceUser()
        {
            Name = string.Empty;
            Screen_Name = string.Empty;
            Profile_Image_Url = string.Empty;
            Full_Name = string.Empty;
            Profile_Picture = string.Empty;
            Username = string.Empty;
        }

        public string Name { get; set; }
        public string Profile_Image_Url { get; set; }
        public string Screen_Name { get; set; }
        public string Full_Name { get; set; }
        public string Profile_Picture { get; set; }
        public string Username { get; set; }
    }
}
