/*
 * Combines a text box and a browse button into one row whose height always follows the text box,
 * with the folder path held only in the text box's Text. UpdateLayout makes the button a square
 * with an even width from the text box height and gives the rest of the width to the text box. It
 * runs on resize, on a text box font change and on the first visibility change. The button seeds
 * the folder dialog with the current text and, on OK, writes the chosen path back and raises
 * FolderChanged.
 */
using System;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.Drawing;

namespace MivaTro.Enterprise.Infrastructure.UserInterface
{
	public partial class FolderPickerControl : UserControl
	{
		public FolderPickerControl()
		{
			InitializeComponent();
		}

		public event EventHandler TextboxTextChanged
		{
			add
			{
				textBox.TextChanged += value;
			}
			remove
			{
				textBox.TextChanged -= value;
			}
		}

		protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
			// The requested height is replaced by the text box height, so callers can set only
			// position and width.
			base.SetBoundsCore(x, y, width, textBox.Height, specified);
		}

		public event Action FolderChanged;

		public string FolderName
		{
			get
			{
				return textBox.Text;
			}
			set
			{
				textBox.Text = value;
				// Puts the caret after the last character.
				textBox.SelectionStart = textBox.Text.Length;
			}
		}

        public override bool Focused
        {
            get
            {
                return base.Focused || textBox.Focused || button.Focused;
            }
        }

		void UpdateLayout()
		{
			Height = textBox.Height;
			button.Height = textBox.Height;
			int w = textBox.Height;
			// Odd heights are rounded up, for example 21 becomes 22.
			if (w%2 == 1)
				w++;
			button.Width = w;
			button.Left = Width - button.Width;
			textBox.Width = Width - button.Width;
		}

		private void FolderPickerControl_VisibleChanged(object sender, EventArgs e)
		{
			UpdateLayout();
			// do its just once (filling parent in designer)
			VisibleChanged -= FolderPickerControl_VisibleChanged;
		}

		private void FolderPickerControl_Resize(object sender, EventArgs e)
		{
			UpdateLayout();
		}

		private void textBox_FontChanged(object sender, EventArgs e)
		{
			UpdateLayout();
		}

		private void button_Click(object sender, EventArgs e)
		{
			folderBrowserDialog.SelectedPath = textBox.Text;
			if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
			{
				textBox.Text = folderBrowserDialog.SelectedPath;
				if (FolderChanged != null)
					FolderChanged();
			}
		}
	}
}
