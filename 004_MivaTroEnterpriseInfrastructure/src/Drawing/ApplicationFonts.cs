using System.Drawing;
using System.Windows.Forms;

namespace MivaTro.Enterprise.Infrastructure.Drawing
{
	public static class ApplicationFonts
	{
		public static Font ControlFont { get; private set; }

		public static Font HeaderFont { get; private set; }

		public static Font TitleFont { get; private set; }

		public static Font BoldFont { get; private set; }

		/// <summary>
		/// All fonts derive from the message box font so they follow the system UI font.
		/// </summary>
		static ApplicationFonts()
		{
			ControlFont = SystemFonts.MessageBoxFont;
			
			BoldFont = new Font(ControlFont, FontStyle.Bold);
			
			// Segoe UI systems use the semibold variant of the control font for headers.
			if (ControlFont.Name == "Segoe UI")
			{
				HeaderFont = new Font("Segoe UI Semibold", ControlFont.Size, FontStyle.Bold);
				TitleFont = BoldFont;
			}
			// Otherwise use the standard style font.
			else
			{
				HeaderFont = BoldFont;
				// Fixed 9.75 point title size on systems whose control font is not Segoe UI.
				TitleFont = new Font(ControlFont.FontFamily, 9.75F, FontStyle.Bold);
			}
		}
	}
}
