using System;
using System.Drawing;
using System.Windows.Forms;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.ColorPicker
{
    /// <summary>
    /// One component of a colour space: its letter, a box for the value and the unit's sign.
    /// </summary>
    internal class ColorSpaceComponent : UserControl
    {
        private readonly ComponentTextBox textBox;
        private readonly int maximumValue;
        /// <summary>
        /// True while Value writes into the box, so only typing raises ComponentValueChanged.
        /// </summary>
        private bool updating;

        internal ColorSpaceComponent(string name, ComponentUnit unit, int maximumValue)
        {
            this.maximumValue = maximumValue;

            textBox = new ComponentTextBox { Location = new Point(20, 0), Width = 36, Text = "0" };
            textBox.TextChanged += TextBoxTextChanged;

            string unitText = unit == ComponentUnit.Degree ? "°" : unit == ComponentUnit.Percentage ? "%" : string.Empty;
            Controls.Add(new Label { Text = name, Location = new Point(0, 3), AutoSize = true });
            Controls.Add(textBox);
            Controls.Add(new Label { Text = unitText, Location = new Point(58, 3), AutoSize = true });
            Size = new Size(76, textBox.Height);
        }

        internal event ColorSpaceComponentEventHandler ComponentValueChanged;

        /// <summary>
        /// Text that is no number reads as 0, and a number above the maximum reads as the
        /// maximum: with a maximum of 255, "300" reads as 255.
        /// </summary>
        internal int Value
        {
            get
            {
                int value;
                int.TryParse(textBox.Text, out value);
                return Math.Min(Math.Max(value, 0), maximumValue);
            }
            set
            {
                updating = true;
                textBox.Text = value.ToString();
                updating = false;
            }
        }

        private void TextBoxTextChanged(object sender, EventArgs e)
        {
            if (!updating && ComponentValueChanged != null)
                ComponentValueChanged(this, e);
        }
    }
}
