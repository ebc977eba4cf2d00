using System.Drawing;

namespace Renlerix.Enterprise.SocialMedia.Common.Helpers
{
    /// <summary>
    /// The fonts that every window of the program uses.
    /// </summary>
    public static class ApplicationFont
    {
        public static readonly Font Font = SystemFonts.MessageBoxFont;
        public static readonly Font BoldFont = new Font(Font, FontStyle.Bold);
    }
}
