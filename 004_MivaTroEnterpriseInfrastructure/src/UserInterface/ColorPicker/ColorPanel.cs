using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.ColorPicker
{
    /// <summary>
    /// Picks a colour by its HSB or RGB components or from the swatches, with a preview of the
    /// current colour. Editing one colour space updates the other.
    /// </summary>
    internal class ColorPanel : UserControl
    {
        private readonly Panel previewPanel;
        private readonly HsbColorSpace hsbColorSpace;
        private readonly RgbColorSpace rgbColorSpace;
        private readonly ColorSwatchesPanel swatchesPanel;
        private Color currentColor;

        internal ColorPanel()
        {
            SaveFile = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MivaTro"), "ColorSwatches.txt");

            previewPanel = new Panel { Size = new Size(76, 40), BorderStyle = BorderStyle.FixedSingle };
            hsbColorSpace = new HsbColorSpace();
            rgbColorSpace = new RgbColorSpace();
            hsbColorSpace.ComponentValueChanged += OnComponentValueChanged;
            rgbColorSpace.ComponentValueChanged += OnComponentValueChanged;

            swatchesPanel = new ColorSwatchesPanel();
            swatchesPanel.SetColorPanel(this);
            swatchesPanel.ColorSwatchSelected += (sender, e) => CurrentColor = e.Color;

            var spacesPanel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoSize = true };
            spacesPanel.Controls.AddRange(new Control[] { previewPanel, hsbColorSpace, rgbColorSpace });
            var panel = new FlowLayoutPanel { WrapContents = false, AutoSize = true };
            panel.Controls.AddRange(new Control[] { spacesPanel, swatchesPanel });
            Controls.Add(panel);
            AutoSize = true;

            CurrentColor = Color.Black;
        }

        /// <summary>
        /// The file the swatches are read from and saved to.
        /// </summary>
        internal string SaveFile { get; set; }

        internal Color CurrentColor
        {
            get { return currentColor; }
            set { SetCurrentColor(value, null); }
        }

        internal void SaveColors()
        {
            swatchesPanel.SaveColors();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            swatchesPanel.LoadColors();
        }

        /// <summary>
        /// The space being typed in keeps its own values, so a value is never rewritten under the
        /// caret; the other space follows.
        /// </summary>
        private void SetCurrentColor(Color color, ColorSpace source)
        {
            currentColor = color;
            previewPanel.BackColor = color;

            if (source != hsbColorSpace)
                hsbColorSpace.Color = color;

            if (source != rgbColorSpace)
                rgbColorSpace.Color = color;
        }

        private void OnComponentValueChanged(ColorSpace sender, EventArgs e)
        {
            SetCurrentColor(sender.Color, sender);
        }
    }
}
