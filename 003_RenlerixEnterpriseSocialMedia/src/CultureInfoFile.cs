/*
 * Holds the language settings that are read from the app-data file to pick the interface culture.
 */
#region Using Directives

using Renlerix.Enterprise.SocialMedia.UserInterface.GlobalOptions;

#endregion

namespace Renlerix.Enterprise.SocialMedia
{
    public class CultureInfoFile
    {
        public CultureInfoFile()
        {
            Languages = new LanguagesOptions();
        }

        public LanguagesOptions Languages { get; set; }
    }
}
