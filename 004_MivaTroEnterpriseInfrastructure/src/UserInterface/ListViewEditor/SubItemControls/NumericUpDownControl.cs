/*
 * Wraps NumericUpDown with an extra borderless TextBox that sits in front of the built-in edit
 * field and becomes the visible editing surface. Typing goes through TextBoxTextChanged, which
 * parses the text, clamps it and writes base.Value. Any value change comes back through
 * OnValueChanged, which rewrites the text only when it differs, so the two handlers never loop.
 * The Value setter detaches the text handler while it writes the text. WndProc moves focus to the
 * spin buttons when they are clicked, and OnResize keeps the text box width beside the buttons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor.SubItemControls {
    public class NumericUpDownControl : NumericUpDown {

        /// <summary>
        /// The built-in button strip and edit field, taken from Controls in the constructor and
        /// kept so that focus, layout and hit tests can refer to them.
        /// </summary>
        private readonly Control upDownButtons;
        private readonly Control originalTextBox;
        private IContainer components;
        private TextBox textBox;
        
        private const int LeftButtonDownMessage = 0x0201;
        private const int ParentNotifyMessage = 0x0210;

        public NumericUpDownControl() {
            InitializeComponent();
            
            // Re-adding the controls with textBox first puts it at index 0, the front of the
            // z-order, so it covers the built-in field while the buttons stay beside it.
            upDownButtons = Controls[0];
            originalTextBox = Controls[1];
            Controls.Remove(upDownButtons);
            Controls.Remove(originalTextBox);
            Controls.Add(textBox);
            Controls.Add(upDownButtons);
            Controls.Add(originalTextBox);
        }

        public override bool Focused {
            get { return upDownButtons.Focused || originalTextBox.Focused || textBox.Focused; }
        }

        public new decimal Value {
            get { return base.Value; }
            set {
                base.Value = value;
                textBox.TextChanged -= TextBoxTextChanged;
                textBox.Text = value.ToString();
                textBox.TextChanged += TextBoxTextChanged;
            }
        }
        
        protected override void OnMouseWheel(MouseEventArgs e) {
            base.OnMouseWheel(e);
            if (Value == Minimum || Value == Maximum) {
                return;
            }
            // Example: one wheel notch up with Delta 120 gives 120 / 60 = 2, so a value of 10
            // becomes 8. The result is then clamped into Minimum..Maximum.
            decimal newValue = base.Value - e.Delta / 60;
            if (newValue < Minimum) {
                newValue = Minimum;
            } else if (newValue > Maximum) {
                newValue = Maximum;
            }
            base.Value = newValue;
        }

        protected override void OnResize(EventArgs e) {
            base.OnResize(e);
            // Mono's NumericUpDown constructor resizes before this class has made its text box.
            if (textBox == null) return;
            textBox.Width = Width - upDownButtons.Width - 3;
        }

        protected override void OnValueChanged(EventArgs e) {
            base.OnValueChanged(e);
            var valueAsString = Value.ToString();
            if (textBox.Text != valueAsString) {
                textBox.Text = valueAsString;
            }
        }

        private void TextBoxTextChanged(object sender, EventArgs e) {
            // An empty box or a lone minus sign is a partial entry, so it is left as typed and the
            // value is not touched.
            if ((textBox.Text == "") || (textBox.Text == "-")) {
                return;
            }
            decimal newValue;
            if (!decimal.TryParse(textBox.Text, out newValue)) {
                // Unparsable text is replaced by the current value, and that text is selected.
                textBox.Text = Value.ToString();
                textBox.SelectionLength = textBox.Text.Length;
                return;
            }
            if (Value == newValue) {
                return;
            }
            if (newValue < Minimum) {
                newValue = Minimum;
            } else if (newValue > Maximum) {
                newValue = Maximum;
            }
            base.Value = newValue;
        }

        protected override void WndProc(ref Message m) {
            // For a parent-notify left click, LParam carries x in its low 16 bits and y in its
            // high 16 bits. For example, 0x00140050 is the point (80, 20).
            if ((m.Msg == ParentNotifyMessage) && ((int) m.WParam == LeftButtonDownMessage)) {
                var mousePosition = new Point((int) m.LParam & 0xFFFF, (int) m.LParam >> 16);
                if (upDownButtons.Bounds.Contains(mousePosition)) {
                    if (ActiveControl != upDownButtons) {
                        ActiveControl = upDownButtons;
                    }
                }
            }
            base.WndProc(ref m);
        }

        public void SetToolTip(ToolTip toolTip, string text) {
            // The tip is set on both because the text box covers most of the control's face.
            toolTip.SetToolTip(textBox, text);
            toolTip.SetToolTip(this, text);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent() {
            components = new Container();
            textBox = new TextBox();
            textBox.BorderStyle = BorderStyle.None;
            textBox.Location = new Point(2, 3);
            textBox.Name = "textBox";
            textBox.Size = new Size(40, 13);
            textBox.Text = "0";
            textBox.TextChanged += TextBoxTextChanged;
        }
    }
}
