/*
 * Holds the language choice: either follow the system culture, which is the default, or use the
 * culture name in CurrentCulture, which starts as "en". LoadOptions copies both values from
 * another instance, and Image, Name and EditorType give the options UI its icon, title and editor.
 */
using MivaTro.Enterprise.Infrastructure.Options;
using Renlerix.Enterprise.SocialMedia.Properties;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.GlobalOptions
{
    public class LanguagesOptions : IOptions
    {
        public LanguagesOptions()
        {
            UseSystemCulture = true;
            CurrentCulture = "en";
        }

        public bool UseSystemCulture { get; set; }
        public string CurrentCulture { get; set; }

        public System.Drawing.Image Image
        {
            get { return Resources.earth_24; }
        }

        public System.Type EditorType
        {
            get { return typeof (LanguagesOptionsControl); }
        }

        public string Name
        {
            get { return Resources.LanguageText; }
        }

        public void LoadOptions(LanguagesOptions languages)
        {
            UseSystemCulture = languages.UseSystemCulture;
            CurrentCulture = languages.CurrentCulture;
        }
    }
}
