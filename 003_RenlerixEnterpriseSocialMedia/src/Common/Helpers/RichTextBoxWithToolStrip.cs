using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Renlerix.Enterprise.SocialMedia.Common.Helpers
{
    /// <summary>
    /// A rich text box under a tool strip that makes the selection bold, italic, underlined or
    /// coloured. RtfChanged is raised on every change of the text or its formatting.
    /// </summary>
    public class RichTextBoxWithToolStrip : UserControl
    {
        private readonly RichTextBox richTextBox = new RichTextBox { Dock = DockStyle.Fill };
        private readonly ToolStrip toolStrip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
        private Color defaultColor = Color.Black;

        public RichTextBoxWithToolStrip()
        {
            toolStrip.Items.Add(CreateStyleButton("B", FontStyle.Bold));
            toolStrip.Items.Add(CreateStyleButton("I", FontStyle.Italic));
            toolStrip.Items.Add(CreateStyleButton("U", FontStyle.Underline));
            toolStrip.Items.Add(new ToolStripButton("Color", null, OnColorClick));

            richTextBox.TextChanged += (sender, e) => OnRtfChanged();

            Controls.Add(richTextBox);
            Controls.Add(toolStrip);
        }

        public event EventHandler RtfChanged;

        public string PostRtf
        {
            get { return richTextBox.Rtf; }
            set { richTextBox.Rtf = value; }
        }

        public string PostText
        {
            get { return richTextBox.Text; }
            set { richTextBox.Text = value; }
        }

        /// <summary>
        /// The text colour that ResetToDefault gives the whole text. The box's background is
        /// chosen to stand out from it.
        /// </summary>
        [DefaultValue(typeof(Color), "Black")]
        public Color DefaultColor
        {
            get { return defaultColor; }
            set
            {
                defaultColor = value;
                richTextBox.BackColor = value.GetBrightness() > 0.5f ? Color.DimGray : Color.White;
            }
        }

        /// <summary>
        /// Gives the whole text the control's font and the default colour.
        /// </summary>
        public void ResetToDefault()
        {
            richTextBox.SelectAll();
            richTextBox.SelectionFont = Font;
            richTextBox.SelectionColor = DefaultColor;
            richTextBox.Select(0, 0);
            OnRtfChanged();
        }

        public void SelectAll()
        {
            richTextBox.SelectAll();
        }

        private ToolStripButton CreateStyleButton(string text, FontStyle style)
        {
            var button = new ToolStripButton(text) { Font = new Font(toolStrip.Font, style) };
            button.Click += (sender, e) => ToggleStyle(style);
            return button;
        }

        private void ToggleStyle(FontStyle style)
        {
            Font font = richTextBox.SelectionFont ?? Font;
            richTextBox.SelectionFont = new Font(font, font.Style ^ style);
            OnRtfChanged();
        }

        private void OnColorClick(object sender, EventArgs e)
        {
            using (var dialog = new ColorDialog { Color = richTextBox.SelectionColor })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    richTextBox.SelectionColor = dialog.Color;
                    OnRtfChanged();
                }
            }
        }

        private void OnRtfChanged()
        {
            EventHandler handler = RtfChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
