/*
 * Edits the font and colours of a ListAppearanceObject and, separately, a line count that lives
 * only in the numeric box. Assigning AppearanceObject loads the pickers and the preview label.
 * Each picker handler writes into that object, repaints the preview and notifies listeners. The
 * reset button swaps in a new default object rather than editing the old one. Listeners that kept
 * the earlier object therefore have to take the new one from the event sender.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.UserInterface;
using Renlerix.Enterprise.SocialMedia.Common.Helpers;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Properties;

namespace Renlerix.Enterprise.SocialMedia.UserInterface
{
    /// <summary>
    /// Font, colours and line count of a post list. Like ItemAppearanceControl it edits the
    /// assigned appearance object in place and sends it as the sender of FontChangedHandler.
    /// </summary>
    public class ListAppearanceControl : UserControl
    {
        /// <summary>
        /// Never null in normal use: the constructor seeds a placeholder and the setter takes the
        /// caller's object.
        /// </summary>
        private ListAppearanceObject appearance;
        private IContainer components;
        private EdgeLabel appearanceLabel;
        private Label fontLabel;
        private FontPickerControl fontPickerControl;
        private Label textColorLabel;
        private ColorPickerControl textColorPicker;
        private Label backColorLabel;
        private ColorPickerControl backColorPicker;
        private Label lineCountLabel;
        private NumericUpDown lineCountNumeric;
        private Label previewValueLabel;
        private Button resetToDefaultButton;

        /// <summary>
        /// The empty delegates mean raising never needs a null check.
        /// </summary>
        public event EventHandler FontChangedHandler = delegate { };

        public event EventHandler FontSizeChanged = delegate { };

        public event EventHandler LineCountChanged = delegate { };

        public ListAppearanceControl()
        {
            InitializeComponent();
            ObjectName = Resources.ListAppearanceText;
            Font = ApplicationFont.Font;
            // Placeholder so that the picker handlers have an object to write into before
            // AppearanceObject is assigned.
            appearance = new ListAppearanceObject();
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ListAppearanceObject AppearanceObject
        {
            get { return appearance; }
            set
            {
                // The value must not be null, because its members are read right away. The line
                // count is not part of the object and is left untouched here.
                appearance = value;
                fontPickerControl.FontValue = appearance.Font;
                textColorPicker.Color = appearance.TextColor;
                backColorPicker.Color = appearance.BackColor;
                UpdatePreview();
            }
        }

        public int LineCount
        {
            // The box has the range 1 to 10 and no decimal places, so the decimal-to-int cast is
            // exact.
            get { return (int)lineCountNumeric.Value; }
            // NumericUpDown throws ArgumentOutOfRangeException outside 1 to 10. A changed value
            // also raises LineCountChanged through ValueChanged.
            set { lineCountNumeric.Value = value; }
        }

        public string ObjectName
        {
            get { return appearanceLabel.Text; }
            set { appearanceLabel.Text = value; }
        }

        private void BackColorPickerColorChanged()
        {
            appearance.BackColor = backColorPicker.Color;
            UpdatePreview();
            FontChangedHandler(appearance, EventArgs.Empty);
        }

        /// <summary>
        /// FontSizeChanged is raised as well when the new font differs in size.
        /// </summary>
        private void FontPickerControlFontChanged()
        {
            // Compared before the assignment below, because afterwards the two sizes would always
            // match. Going from 9pt to 12pt raises both events, while changing only the family at
            // the same size raises just FontChangedHandler.
            var sizeChanged = appearance.Font.Size != fontPickerControl.FontValue.Size;
            appearance.Font = fontPickerControl.FontValue;
            UpdatePreview();
            FontChangedHandler(appearance, EventArgs.Empty);
            if (sizeChanged)
            {
                // The sender is this control, whereas FontChangedHandler sends the appearance
                // object.
                FontSizeChanged(this, EventArgs.Empty);
            }
        }

        private void LineCountNumericValueChanged(object sender, EventArgs e)
        {
            LineCountChanged(this, EventArgs.Empty);
        }

        private void ResetToDefaultButtonClick(object sender, EventArgs e)
        {
            // Goes through the setter so that the pickers and preview reload. The default object
            // is picked by the old object's AppearanceType. Both events fire even when nothing
            // differed, and the line count is not reset.
            AppearanceObject = ListAppearanceObject.GetDefaultFor(appearance.AppearanceType);
            FontChangedHandler(appearance, EventArgs.Empty);
            FontSizeChanged(this, EventArgs.Empty);
        }

        private void TextColorPickerColorChanged()
        {
            appearance.TextColor = textColorPicker.Color;
            UpdatePreview();
            FontChangedHandler(appearance, EventArgs.Empty);
        }

        private void UpdatePreview()
        {
            // Shows the current font and colours on sample text, so every change path calls this
            // after writing the object.
            previewValueLabel.Font = appearance.Font;
            previewValueLabel.ForeColor = appearance.TextColor;
            previewValueLabel.BackColor = appearance.BackColor;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            appearanceLabel = new EdgeLabel();
            fontLabel = new Label();
            fontPickerControl = new FontPickerControl();
            textColorLabel = new Label();
            textColorPicker = new ColorPickerControl();
            backColorLabel = new Label();
            backColorPicker = new ColorPickerControl();
            lineCountLabel = new Label();
            lineCountNumeric = new NumericUpDown();
            previewValueLabel = new Label();
            resetToDefaultButton = new Button();
            ((ISupportInitialize)lineCountNumeric).BeginInit();
            SuspendLayout();

            appearanceLabel.Location = new Point(3, 3);
            appearanceLabel.Name = "appearanceLabel";
            appearanceLabel.Size = new Size(454, 20);
            appearanceLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            fontLabel.AutoSize = true;
            fontLabel.Location = new Point(12, 25);
            fontLabel.Name = "fontLabel";
            fontLabel.Text = "Font:";

            fontPickerControl.Location = new Point(100, 22);
            fontPickerControl.Name = "fontPickerControl";
            fontPickerControl.Size = new Size(357, 22);
            fontPickerControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            fontPickerControl.FontChanged += FontPickerControlFontChanged;

            textColorLabel.AutoSize = true;
            textColorLabel.Location = new Point(12, 51);
            textColorLabel.Name = "textColorLabel";
            textColorLabel.Text = "Text color:";

            textColorPicker.Location = new Point(100, 48);
            textColorPicker.Name = "textColorPicker";
            textColorPicker.Size = new Size(80, 22);
            textColorPicker.ColorChanged += TextColorPickerColorChanged;

            backColorLabel.AutoSize = true;
            backColorLabel.Location = new Point(190, 51);
            backColorLabel.Name = "backColorLabel";
            backColorLabel.Text = "Back color:";

            backColorPicker.Location = new Point(270, 48);
            backColorPicker.Name = "backColorPicker";
            backColorPicker.Size = new Size(80, 22);
            backColorPicker.ColorChanged += BackColorPickerColorChanged;

            lineCountLabel.AutoSize = true;
            lineCountLabel.Location = new Point(12, 77);
            lineCountLabel.Name = "lineCountLabel";
            lineCountLabel.Text = "Lines:";

            lineCountNumeric.Location = new Point(100, 74);
            lineCountNumeric.Minimum = 1;
            lineCountNumeric.Maximum = 10;
            lineCountNumeric.Name = "lineCountNumeric";
            lineCountNumeric.Size = new Size(60, 20);
            lineCountNumeric.Value = 2;
            lineCountNumeric.ValueChanged += LineCountNumericValueChanged;

            previewValueLabel.BorderStyle = BorderStyle.Fixed3D;
            previewValueLabel.Location = new Point(100, 100);
            previewValueLabel.Name = "previewValueLabel";
            previewValueLabel.Size = new Size(110, 40);
            previewValueLabel.Text = "AaBbCc";
            previewValueLabel.TextAlign = ContentAlignment.MiddleCenter;

            resetToDefaultButton.Location = new Point(347, 117);
            resetToDefaultButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            resetToDefaultButton.Name = "resetToDefaultButton";
            resetToDefaultButton.Size = new Size(110, 23);
            resetToDefaultButton.Text = "Reset to Default";
            resetToDefaultButton.UseVisualStyleBackColor = true;
            resetToDefaultButton.Click += ResetToDefaultButtonClick;

            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(resetToDefaultButton);
            Controls.Add(previewValueLabel);
            Controls.Add(lineCountNumeric);
            Controls.Add(lineCountLabel);
            Controls.Add(backColorPicker);
            Controls.Add(backColorLabel);
            Controls.Add(textColorPicker);
            Controls.Add(textColorLabel);
            Controls.Add(fontPickerControl);
            Controls.Add(fontLabel);
            Controls.Add(appearanceLabel);
            Name = "ListAppearanceControl";
            Size = new Size(460, 143);
            ((ISupportInitialize)lineCountNumeric).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
