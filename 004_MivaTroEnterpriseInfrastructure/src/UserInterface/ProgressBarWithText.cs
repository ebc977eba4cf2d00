/*
 * Owner-drawn progress bar with 64-bit Minimum, Maximum and Value, and optional text on top.
 * Minimum and Maximum are checked against each other, and Value against both; out-of-range values
 * throw InvalidDataException. OnPaint fills a share of the width proportional to (Value - Minimum)
 * / (Maximum - Minimum). It uses the visual-style progress chunk where supported, then draws Text
 * wherever TextAlign places it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using ContentAlignment = System.Drawing.ContentAlignment;

namespace MivaTro.Enterprise.Infrastructure.UserInterface
{
    public class ProgressBarWithText : UserControl
    {
        long maximum;
        long minimum;
        long value;
        IContainer components;

        /// <summary>
        /// All three start at 0 through the properties, which matches the field defaults, so the
        /// equality guards return early and nothing throws. To set a range, raise Maximum before
        /// Minimum: setting Minimum to 10 while Maximum is still 0 throws.
        /// </summary>
        public ProgressBarWithText()
        {
            InitializeComponent();
            AutoSize = false;
            Minimum = 0;
            Maximum = 0;
            Value = 0;
            DrawText = false;
        }

        /// <summary>
        /// Changing DrawText does not repaint; it takes effect on the next paint.
        /// </summary>
        public bool DrawText { get; set; }

        public long Minimum
        {
            get
            {
                return minimum;
            }

            set
            {
                if (minimum == value)
                {
                    return;
                }

                // A value equal to Maximum is allowed. Value is not rechecked or moved when the
                // range changes, and no repaint is requested.
                if (value > Maximum)
                {
                    throw new InvalidDataException("Minimum cannot be greater than maximum");
                }

                minimum = value;
            }
        }

        public long Maximum
        {
            get
            {
                return maximum;
            }

            set
            {
                if (maximum == value)
                {
                    return;
                }

                if (value < Minimum)
                {
                    throw new InvalidDataException("Maximum cannot be less than minimum");
                }

                maximum = value;
            }
        }

        public long Value
        {
            get
            {
                return value;
            }

            set
            {
                if (value == this.value)
                {
                    return;
                }

                // Throws rather than clamping; only an actual change invalidates the control.
                if (value > Maximum || value < Minimum)
                {
                    throw new InvalidDataException("Valud must be between minimum and maximum");
                }

                this.value = value;
                Invalidate();
            }
        }

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Like DrawText, a new alignment only shows on the next paint.
        /// </summary>
        public ContentAlignment TextAlign { get; set; }

        /// <summary>
        /// Clamps only at Maximum: with range 0..100, Value 95 and increment 10 gives 100. An
        /// increment that lands below Minimum still throws from Value.
        /// </summary>
        public void IncrementValue(long increment)
        {
            var data = Value + increment;
            if (data > Maximum)
            {
                data = Maximum;
            }

            Value = data;
        }

        public void Complete()
        {
            Value = Maximum;
        }

        public void Reset()
        {
            Value = Minimum;
        }

        /// <summary>
        /// Each of these five groups three of the nine ContentAlignment values by column or row.
        /// Middle rows match neither top nor bottom, so they keep vertical centering in OnPaint.
        /// </summary>
        bool IsTextAlignedRight
        {
            get
            {
                return TextAlign == ContentAlignment.BottomRight || TextAlign == ContentAlignment.MiddleRight ||
                       TextAlign == ContentAlignment.TopRight;
            }
        }

        bool IsTextAlignedLeft
        {
            get
            {
                return TextAlign == ContentAlignment.BottomLeft || TextAlign == ContentAlignment.MiddleLeft ||
                       TextAlign == ContentAlignment.TopLeft;
            }
        }

        bool IsTextAlignedCenter
        {
            get
            {
                return TextAlign == ContentAlignment.BottomCenter || TextAlign == ContentAlignment.MiddleCenter ||
                       TextAlign == ContentAlignment.TopCenter;
            }
        }

        bool IsTextAlignedBottom
        {
            get
            {
                return TextAlign == ContentAlignment.BottomRight || TextAlign == ContentAlignment.BottomCenter ||
                       TextAlign == ContentAlignment.BottomLeft;
            }
        }

        bool IsTextAlignedTop
        {
            get
            {
                return TextAlign == ContentAlignment.TopRight || TextAlign == ContentAlignment.TopCenter ||
                       TextAlign == ContentAlignment.TopLeft;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Geometry comes from the whole control, also when only a part of it is repainted.
            Graphics graphics = e.Graphics;
            // The text is measured on every paint, even when it is not drawn, because right
            // alignment reserves its width.
            SizeF textSize = graphics.MeasureString(Text, Font);
            // The chunk element needs visual styles; without them (Mono) the bar is filled with
            // the highlight colour.
            VisualStyleRenderer renderer = VisualStyleRenderer.IsSupported ? new VisualStyleRenderer(VisualStyleElement.ProgressBar.Chunk.Normal) : null;
            // With right-aligned text the bar fills only a strip as wide as the text plus 3 pixels
            // at the right edge; width 200 with text 40 wide gives textSpace 43 and x 157. Any
            // other alignment uses the full width from x 0.
            float textSpace = IsTextAlignedRight ? textSize.Width + 3 : ClientRectangle.Width;
            float x = ClientRectangle.Width - textSpace;
            // Block width is textSpace scaled by progress and rounded: textSpace 200, range 0..50
            // and Value 20 give 80 pixels.
            float noOfBlocks = Minimum == 0 && Maximum == 0
                                   ? 0
                                   : (float)Math.Round((double)textSpace * (double)(Value - Minimum) / (Maximum - Minimum));

            // Equal bounds draw no bar, so the NaN that a zero span produces in the division never
            // reaches the rectangle.
            if (Minimum != Maximum)
            {
                var blockBounds = new Rectangle((int)x, 0, (int)noOfBlocks, ClientRectangle.Height);
                if (renderer == null)
                {
                    graphics.FillRectangle(SystemBrushes.Highlight, blockBounds);
                }
                else
                {
                    renderer.DrawBackground(graphics, blockBounds, blockBounds);
                }
            }

            if (!DrawText || String.IsNullOrEmpty(Text))
            {
                return;
            }

            // Right maps to Far, Center to Center, and Left to Near. Vertically, Top maps to Near,
            // Bottom to Far, and Middle keeps Center.
            var horizontalTextAlignment = StringAlignment.Near;
            if (IsTextAlignedRight)
            {
                horizontalTextAlignment = StringAlignment.Far;
            }
            else if (IsTextAlignedCenter)
            {
                horizontalTextAlignment = StringAlignment.Center;
            }

            var verticalTextAlignment = StringAlignment.Center;
            if (IsTextAlignedTop)
            {
                verticalTextAlignment = StringAlignment.Near;
            }
            else if (IsTextAlignedBottom)
            {
                verticalTextAlignment = StringAlignment.Far;
            }

            // The text is laid out over the whole client rectangle, not just the filled block, in
            // ForeColor.
            var format = new StringFormat { Alignment = horizontalTextAlignment, LineAlignment = verticalTextAlignment };
            using (var brush = new SolidBrush(ForeColor))
            {
                graphics.DrawString(Text, Font, brush, ClientRectangle, format);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
