/*
 * Shows the chosen font as "name, size" in a read-only text box beside a button that opens a font
 * dialog. The font is kept in a field, and each assignment through FontValue disposes the previous
 * object and refreshes the text. Layout keeps the control at the text box height, with a square
 * button at the right and the text box filling the rest.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.Drawing;
using MivaTro.Enterprise.Infrastructure.Properties;

namespace MivaTro.Enterprise.Infrastructure.UserInterface
{
	using Resources = MivaTro.Enterprise.Infrastructure.Properties.Resources;
	public partial class FontPickerControl : UserControl
	{
		Font font;

		public FontPickerControl()
		{
			font = SystemFonts.DialogFont;
			InitializeComponent();
		}

		public Font FontValue
		{
			get
			{
				return font;
			}
			set
			{
				Font oldFont = font;
				// The old font is disposed after the new one is stored, so a font obtained earlier
				// from the getter must not be used once a new value is set.
				font = value;
                if (oldFont != null)
					oldFont.Dispose();
				UpdateTextBox();
			}
		}

		public event Action FontChanged;

        public override bool Focused
        {
            get
            {
                return base.Focused || textBox.Focused || button.Focused;
            }
        }

		protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
			base.SetBoundsCore(x, y, width, textBox.Height, specified);
		}

		void UpdateTextBox()
		{
			// Size uses the "F" format, so a culture with two decimal digits shows a 9-point Arial
			// as "Arial, 9.00".
			textBox.Text = font.Name + ", " + font.Size.ToString("F");
		}

		void UpdateLayout()
		{
			Height = textBox.Height;
			button.Height = textBox.Height;
			int w = textBox.Height;
			if (w%2 == 1)
				w++;
			button.Width = w;
			button.Left = Width - button.Width;
			textBox.Width = Width - button.Width;
		}

		private void FontPickerControl_VisibleChanged(object sender, EventArgs e)
		{
			// do its just once (filling parent in designer)
			VisibleChanged -= FontPickerControl_VisibleChanged;
			UpdateLayout();
		}

		private void FontPickerControl_Resize(object sender, EventArgs e)
		{
			UpdateLayout();
		}

		private void textBox_FontChanged(object sender, EventArgs e)
		{
			UpdateLayout();
		}

		private void button_Click(object sender, EventArgs e)
		{
			fontDialog.Font = font;
			// After a failure the dialog reopens; only a completed dialog, whether OK or cancel,
			// leaves the loop.
			while (true)
			{
				try
				{
					if (fontDialog.ShowDialog() == DialogResult.OK)
					{
						FontValue = fontDialog.Font;
						if (FontChanged != null)
							FontChanged();
					}
					break;
				}
				catch // in case of unexpected exceptions from non-TrueType fonts by .NET
				{
					// The warning names the font the dialog last held, and the loop then shows the
					// dialog again.
					string message = string.Format(Resources.NonTrueTypeFontText, fontDialog.Font.Name);
					MessageBox.Show(message, Resources.InvalidFontText, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
		}
	}
}
