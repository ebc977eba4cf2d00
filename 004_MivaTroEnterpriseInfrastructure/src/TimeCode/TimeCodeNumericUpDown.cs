using System.Windows.Forms;

namespace MivaTro.Enterprise.Infrastructure.TimeCode
{
	/// <summary>
	/// Numeric up-down control to support the time code editor
	/// </summary>
	internal class TimeCodeNumericUpDown : NumericUpDown
	{
		protected Control upDownButtons;
		protected TextBox textBox;

		protected bool mouseDown;

        public TimeCodeNumericUpDown()
        {
			// Relies on the child order NumericUpDown creates: the spin buttons first, then the
			// edit box. The "as" cast gives null if index 1 is not a TextBox.
			upDownButtons = Controls[0];
            textBox = Controls[1] as TextBox;
        }

		public Control UpDownButtons
		{
		    get { return upDownButtons; }
		}

		public void ResetTextBox()
		{
			textBox.Text = "0";
		}
	}
}
