/*
 * Draws a playback button itself (border, image, then text) and raises its own Clicked event only
 * when a left press that began on the button is released while it still counts as pressed. Two
 * flags hold the press: leaving with the button held clears mouseDown but sets leftWithMouseDown,
 * and moving back in restores the press. The owning PlaybackToolStrip supplies the image size,
 * soft-resets every button when it receives a left-button-up message, and hard-resets a button
 * when it disables it. A disabled button paints a grayscale copy of its image and gray text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Renlerix.Enterprise.SocialMedia.UserInterface.Helpers;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.Playback
{
    public class PlaybackToolStripButton : ToolStripButton
    {
        /// <summary>
        /// Shared by all instances and keyed by button text, so the first image converted for a
        /// given text is the one reused for that text.
        /// </summary>
        private static readonly IDictionary<string, Bitmap> CachedGrayScaleBitmaps;
        /// <summary>
        /// This and MouseOverRenderer are created only when visual styles are supported; otherwise
        /// they stay null and DrawBorder falls back to ControlPaint.
        /// </summary>
        private static readonly VisualStyleRenderer CheckedRenderer;
        private static readonly VisualStyleRenderer MouseOverRenderer;
        private readonly PlaybackToolStrip parent;
        /// <summary>
        /// Set when the pointer leaves while pressed, so that moving back in can restore the press.
        /// </summary>
        private bool leftWithMouseDown;
        private bool mouseDown;

        static PlaybackToolStripButton()
        {
            if (VisualStyleRenderer.IsSupported)
            {
                MouseOverRenderer = new VisualStyleRenderer(VisualStyleElement.ToolBar.Button.Hot);
                CheckedRenderer = new VisualStyleRenderer(VisualStyleElement.ToolBar.Button.Checked);
            }

            CachedGrayScaleBitmaps = new Dictionary<string, Bitmap>();
        }

        public PlaybackToolStripButton(PlaybackToolStrip parent)
        {
            this.parent = parent;
        }

        public event EventHandler Clicked;

        /// <summary>
        /// Computed by the parent on each resize as Width / 12 rounded down to an even number, e.g.
        /// a 250px wide strip gives 20.
        /// </summary>
        private int ImageSize
        {
            get { return parent.ImageSize; }
        }

        /// <summary>
        /// Reset the button to the unclicked state and repaint if necessary.
        /// </summary>
        /// <param name="hard">true to unconditionally clear the pressed state; otherwise false.</param>
        public void Reset(bool hard = false)
        {
            // A soft reset clears the press only if the pointer had left while pressed, so a press
            // still over the button survives; a hard reset always clears it.
            if (hard || leftWithMouseDown)
                mouseDown = false;
            leftWithMouseDown = false;
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            // A disabled button repaints but never becomes pressed, so OnMouseUp cannot raise
            // Clicked for it.
            if (Enabled)
                mouseDown = true;
            Invalidate();
            base.OnMouseDown(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            if (mouseDown)
                leftWithMouseDown = true;
            mouseDown = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            BeginHover();
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // The press can be cancelled by leaving or by Reset, so a release elsewhere or after a
            // reset produces no click.
            if (mouseDown)
            {
                mouseDown = false;
                if (Clicked != null)
                    Clicked(this, EventArgs.Empty);
            }
            Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            DrawBorder(e);
            // The image sits 15px from the leading edge, e.g. right-to-left with X 0, Width 200
            // and ImageSize 20 puts it at x 165.
            var imageStartX = RightToLeft == RightToLeft.Yes
                                  ? Bounds.X + Bounds.Width - 15 - ImageSize
                                  : Bounds.X + 15;
            DrawImage(e, imageStartX);
            DrawText(e, imageStartX);
        }

        /// <summary>
        /// Starts or continues hovering over the button.
        /// </summary>
        private void BeginHover()
        {
            // Re-entering with the press remembered makes it active again, so releasing inside
            // still counts as a click.
            if (leftWithMouseDown)
                mouseDown = true;

            leftWithMouseDown = false;
            Invalidate();
        }

        /// <summary>
        /// Draws the border according to the pressed state of the button.
        /// </summary>
        /// <param name="e">PaintEventArgs containing the graphics context and clip rectangle.</param>
        private void DrawBorder(PaintEventArgs e)
        {
            if (VisualStyleRenderer.IsSupported)
            {
                if (mouseDown)
                    CheckedRenderer.DrawBackground(e.Graphics, e.ClipRectangle);
                else
                    MouseOverRenderer.DrawBackground(e.Graphics, e.ClipRectangle);
            }
            else
            {
                ControlPaint.DrawBorder3D(e.Graphics, e.ClipRectangle, mouseDown ? Border3DStyle.Sunken : Border3DStyle.Raised);
            }
        }

        private void DrawImage(PaintEventArgs e, int startX)
        {
            var image = Enabled ? Image : GetGrayScale();
            // Centres the image vertically, e.g. a 60px high button with a 20px image draws it at
            // y 20.
            e.Graphics.DrawImage(image, startX, Bounds.Height / 2 - ImageSize / 2, ImageSize, ImageSize);
        }

        private void DrawText(PaintEventArgs e, int startX)
        {
            var textSize = TextRenderer.MeasureText(e.Graphics, Text, Font);
            // Left-to-right text starts right after the image; right-to-left text ends at the
            // image's left edge.
            startX = RightToLeft == RightToLeft.Yes ? (startX - textSize.Width) : (startX + ImageSize);
            var startY = Bounds.Height / 2 - textSize.Height / 2 - 1;
            var bounds = new Rectangle(startX, startY, Bounds.Width - startX - 10, textSize.Height);
            var color = Enabled ? ForeColor : SystemColors.GrayText;
            var flags = TextFormatFlags.Default;
            if (RightToLeft == RightToLeft.Yes)
                flags |= TextFormatFlags.RightToLeft;
            TextRenderer.DrawText(e.Graphics, Text, Font, bounds, color, flags);
        }

        private Bitmap GetGrayScale()
        {
            Bitmap bitmap;
            // Converted lazily on the first disabled paint for this text, then reused.
            if (!CachedGrayScaleBitmaps.TryGetValue(Text, out bitmap))
                CachedGrayScaleBitmaps[Text] = bitmap = Image.ConvertToGrayScale();
            return bitmap;
        }
    }
}
