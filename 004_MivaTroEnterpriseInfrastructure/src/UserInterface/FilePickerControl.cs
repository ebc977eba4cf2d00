/*
 * Edits one file path with a text box, an overlay label and a browse button that opens an open or
 * save dialog. File holds the full path, and relativeFile is the shown text, which
 * UpdateTextBoxFromFile derives from File and RelativeTarget and the label draws with path
 * ellipsis. Hovering the label hides it to expose the text box, and leaving the text box shows it
 * again. Edits in the text box flow back to File through textBox_TextChanged, and the control's
 * height always follows the text box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.Drawing;
using MivaTro.Enterprise.Infrastructure.Extensions;
using Path = System.IO.Path;

namespace MivaTro.Enterprise.Infrastructure.UserInterface {
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(FilePickerControl), "FilePickerControlBitmap.bmp")]
	public partial class FilePickerControl : UserControl {
		string @file = "";
		string relativeFile = "";
		string relativeTarget;

		public FilePickerControl() { InitializeComponent(); }

		/// <summary>
		/// Height always follows the text box, and the requested height is ignored.
		/// </summary>
		protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified) {
			base.SetBoundsCore(x, y, width, textBox.Height, specified);
		}

		public string File {
			get { return @file; }
			set {
				// Equal values return early, so no events fire. A focused text box is left alone
				// so typing and the caret aren't disturbed until Leave refreshes it.
				if(@file == value) return;
				@file = value;
				if(!textBox.Focused) UpdateTextBoxFromFile();
				if(FileChanged != null) FileChanged();
				if(FileNameChanged != null) FileNameChanged(this, EventArgs.Empty);
			}
		}

		#region obsolete
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Obsolete("Use File instead")]
		public string FileName { 
			get { return @file; }
			set { File = value; }
		}
		#endregion

		public string Filter {
			get { return FileDialog.Filter; }
			// Both dialogs get the filter, so switching UseSaveDialog keeps it, while
			// InitialDirectory changes only the current dialog.
			set { openFileDialog.Filter = saveFileDialog.Filter = value; }
		}

		[Obsolete("Use FileChanged instead")]
		public event EventHandler FileNameChanged;

		public event Action FileChanged;

		public bool UseSaveDialog { get; set; }

		public string InitialDirectory {
			get { return FileDialog.InitialDirectory; }
			set { FileDialog.InitialDirectory = value; }
		}

		FileDialog FileDialog { get { return UseSaveDialog? (FileDialog)saveFileDialog : openFileDialog; } }

		public string RelativeTarget {
			get { return relativeTarget; }
			set {
				relativeTarget = value;
				UpdateTextBoxFromFile();
			}
		}

		public override bool Focused { get { return base.Focused || textBox.Focused || button.Focused; } }

		private void UpdateLayout() {
			Height = textBox.Height;
			button.Height = textBox.Height;
			int buttonWidth = textBox.Height;
			// The square button is rounded up to an even width, so a 21 px text box gives a 22 px
			// button.
			if(buttonWidth % 2 == 1) buttonWidth++;
			button.Width = buttonWidth;
			button.Left = Width - button.Width;
			textBox.Width = Width - button.Width;
			label.Height = textBox.Height - 6;
			label.Width = textBox.Width - 6;
		}


		private void UpdateTextBoxFromFile() {
			relativeFile = @file;
			// With a target, a file equal to it shows as its bare name, and any other file shows
			// as a path relative to it.
			if(relativeTarget != null) {
				if(relativeTarget.EqualsPath(@file)) {
					relativeFile = Path.GetFileName(@file);
				} else {
					relativeFile = relativeTarget.GetRelativePath(@file);
				}
			}
			TextRenderer.MeasureText(relativeFile, Font);
			// Detaching stops the set text from being parsed back into File. Reattaching it to
			// TextChanged means later typing also updates File, besides the designer's Validated
			// hook.
			textBox.TextChanged -= textBox_TextChanged;
			textBox.Text = relativeFile;
			textBox.SelectionStart = textBox.Text.Length;
			textBox.TextChanged += textBox_TextChanged;
			label.Invalidate();
		}

		private void FilePickerControl_VisibleChanged(object sender, EventArgs e) {
			// we need this event handler, because FilePickerControl has not correct width on form load
			// we can get the correct width only in this event. After the first set we in don't need it,
			// because there is FilePickerControl_Resize event for changes in the width of the form.
			UpdateLayout();
			VisibleChanged -= FilePickerControl_VisibleChanged; 
		}

		private void FilePickerControl_Resize(object sender, EventArgs e) {
			UpdateLayout();
		}

		private void textBox_FontChanged(object sender, EventArgs e) {
			UpdateLayout();
		}

		private void textBox_Resize(object sender, EventArgs e) {
			UpdateLayout();
		}

		protected virtual void textBox_TextChanged(object sender, EventArgs e) {
			string newRelativeFile = textBox.Text;
			// Non-empty text is resolved against RelativeTarget's directory, and empty text clears
			// File.
			if(relativeTarget != null && newRelativeFile != "") {
				string relativeDir = Path.GetDirectoryName(relativeTarget);
				File = relativeDir.CombinePath(newRelativeFile);
				return;
			}
			File = textBox.Text;
		}

		protected virtual void textBox_Leave(object sender, EventArgs e) {
			UpdateTextBoxFromFile();
			label.Visible = true;
		}

		private void textBox_MouseLeave(object sender, EventArgs e) {
			if(!textBox.Focused) label.Visible = true;
		}

		private void button_Click(object sender, EventArgs e)
		{
			FileDialog.FileName = "";
			// A rooted path opens the dialog in its folder with the name, without extension,
			// preselected. Otherwise the raw text is the proposed name.
			if (Path.IsPathRooted(file))
			{
				FileDialog.InitialDirectory = Path.GetDirectoryName(file);
				FileDialog.FileName = Path.GetFileNameWithoutExtension(file);
			}
			else
				FileDialog.FileName = file;

			if (FileDialog.ShowDialog() == DialogResult.OK)
			{
				File = FileDialog.FileName;
			}
		}


		void FilePickerControl_ForeColorChanged(object sender, EventArgs e) {
			textBox.ForeColor = ForeColor;
			label.ForeColor = ForeColor;
		}

		private void FilePickerControl_EnabledChanged(object sender, EventArgs e) {
			// The label is painted by hand, so these colors mimic an enabled or disabled text box
			// and replace the label color set by ForeColorChanged.
			if(Enabled) {
				label.ForeColor = SystemColors.ControlText;
				label.BackColor = SystemColors.Window;
			} else {
				label.ForeColor = SystemColors.GrayText;
				label.BackColor = SystemColors.Control;
			}
		}

		private void label_MouseEnter(object sender, EventArgs e) {
			label.Visible = false;
		}

		private void label_Paint(object sender, PaintEventArgs e) {
			e.Graphics.DrawText(relativeFile, Font, label.ClientRectangle, label.ForeColor, label.BackColor, TextFormatFlags.PathEllipsis | TextFormatFlags.NoPadding);
		}
	}
}
