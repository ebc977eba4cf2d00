/*
 * Draws a level cell as a right-aligned "dB" label followed by a small horizontal slider, and lets
 * the user drag its thumb to change an integer level between LevelMin and LevelMax. The static
 * constructor renders the track and four thumb images once, and every instance shares them. It
 * draws them from visual styles when those are available and from plain ControlPaint buttons
 * otherwise. Each draw reads the level from Value and places the thumb at ThumbStart plus half the
 * distance above LevelMin. OnMouseMove recomputes the thumb hit box and tracks hover. During a
 * drag it converts horizontal movement back into a level at two units per pixel, writes that level
 * to the item through the property and raises OnChanged. OnMouseDown starts a drag only inside the
 * hit box from the latest move, and OnMouseUp ends it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.Drawing;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor.SubItemRenderers {

    public class AudioLevelSubItemRenderer : SubItemRenderer {

        /// <summary>
        /// The thumb's x offset within the cell, set by each draw and reused by OnMouseMove to
        /// build the hit box.
        /// </summary>
        private int thumbLeft;
        /// <summary>
        /// The hit box in list view coordinates, set only in OnMouseMove. Before any move it is
        /// empty, so OnMouseDown rejects every click.
        /// </summary>
        private Rectangle thumbBounds;
        private const int LevelWidth = 37;

        /// <summary>
        /// The track's x offset within the cell, computed at the end of the static constructor from
        /// the final thumb width.
        /// </summary>
        private static readonly int trackLeft;
        private const int TrackWidth = 67;
        private const int TrackHeight = 3;
        private const int TrackOffset = 6;

        private const int ThumbStart = 37;
        /// <summary>
        /// Fallback thumb size, replaced by the visual style thumb size when TrackBarRenderer is
        /// supported.
        /// </summary>
        private static readonly int thumbWidth = 21;
        private static readonly int thumbHeight = 11;
        private static readonly Image trackImage;
        private static readonly Image thumbImage;
        private static readonly Image disabledThumbImage;
        private static readonly Image hotThumbImage;
        private static readonly Image pressedThumbImage;

        public const int LevelMin = -86;
        public const int LevelMax = 24;

        private int level;
        /// <summary>
        /// The level and x position at the moment the drag began. A drag is measured from these,
        /// not from the previous move.
        /// </summary>
        private int levelStart;
        private bool mouseDown;
        private int mouseStart;
        private bool mouseOver;

        static AudioLevelSubItemRenderer() {
            var fullBounds = new Rectangle(0, 0, TrackWidth, TrackHeight);
            
            trackImage = new Bitmap(TrackWidth, TrackHeight, PixelFormat.Format32bppArgb);
            // Visual style images are drawn to scratch bitmaps and then copied with SoftCopy into
            // transparent ARGB bitmaps.
            if (TrackBarRenderer.IsSupported) {
                using (var bitmap = new Bitmap(TrackWidth, TrackHeight)) {
                    using (var graphics = Graphics.FromImage(bitmap)) {
                        TrackBarRenderer.DrawHorizontalTrack(graphics, fullBounds);
                        var thumbSize = TrackBarRenderer.GetRightPointingThumbSize(graphics, System.Windows.Forms.VisualStyles.TrackBarThumbState.Normal);
                        thumbWidth = thumbSize.Width;
                        thumbHeight = thumbSize.Height;
                    }
                    SoftCopy(bitmap, trackImage);
                }
                
                thumbImage = new Bitmap(thumbWidth, thumbHeight, PixelFormat.Format32bppArgb);
                disabledThumbImage = new Bitmap(thumbWidth, thumbHeight, PixelFormat.Format32bppArgb);
                hotThumbImage = new Bitmap(thumbWidth, thumbHeight, PixelFormat.Format32bppArgb);
                pressedThumbImage = new Bitmap(thumbWidth, thumbHeight, PixelFormat.Format32bppArgb);
                
                var thumbBounds = new Rectangle(0, 0, thumbWidth, thumbHeight);
                using (var bitmap = new Bitmap(thumbWidth, thumbHeight)) {
                    using (var graphics = Graphics.FromImage(bitmap)) {
                        TrackBarRenderer.DrawVerticalThumb(graphics, thumbBounds, System.Windows.Forms.VisualStyles.TrackBarThumbState.Normal);
                    }
                    SoftCopy(bitmap, thumbImage);
                }
                using (var bitmap = new Bitmap(thumbWidth, thumbHeight)) {
                    using (var graphics = Graphics.FromImage(bitmap)) {
                        TrackBarRenderer.DrawVerticalThumb(graphics, thumbBounds, System.Windows.Forms.VisualStyles.TrackBarThumbState.Disabled);
                    }
                    SoftCopy(bitmap, disabledThumbImage);
                }
                using (var bitmap = new Bitmap(thumbWidth, thumbHeight)) {
                    using (var graphics = Graphics.FromImage(bitmap)) {
                        TrackBarRenderer.DrawVerticalThumb(graphics, thumbBounds, System.Windows.Forms.VisualStyles.TrackBarThumbState.Hot);
                    }
                    SoftCopy(bitmap, hotThumbImage);
                }
                using (var bitmap = new Bitmap(thumbWidth, thumbHeight)) {
                    using (var graphics = Graphics.FromImage(bitmap)) {
                        TrackBarRenderer.DrawVerticalThumb(graphics, thumbBounds, System.Windows.Forms.VisualStyles.TrackBarThumbState.Pressed);
                    }
                    SoftCopy(bitmap, pressedThumbImage);
                }
            } else {
                using (var graphics = Graphics.FromImage(trackImage)) {
                    graphics.FillRectangle(SystemBrushes.Window, fullBounds);
                    ControlPaint.DrawBorder3D(graphics, fullBounds, Border3DStyle.SunkenInner);
                }
                
                // Without visual styles, hot uses the normal button, and pressed uses the same
                // hatched inactive look as disabled.
                thumbImage = new Bitmap(thumbWidth, thumbHeight);
                disabledThumbImage = new Bitmap(thumbWidth, thumbHeight);
                hotThumbImage = new Bitmap(thumbWidth, thumbHeight);
                pressedThumbImage = new Bitmap(thumbWidth, thumbHeight);
                var thumbBounds = new Rectangle(0, 0, thumbWidth, thumbHeight);
                using (var graphics = Graphics.FromImage(thumbImage)) {
                    ControlPaint.DrawButton(graphics, thumbBounds, ButtonState.Normal);
                }
                using (var graphics = Graphics.FromImage(disabledThumbImage)) {
                    ControlPaint.DrawButton(graphics, thumbBounds, ButtonState.Inactive);
                    var brush = new HatchBrush(HatchStyle.Percent50, SystemColors.Window, SystemColors.Control);
                    var bounds = new Rectangle(2, 2, thumbBounds.Width - 4, thumbBounds.Height - 4);
                    graphics.FillRectangle(brush, bounds);
                }
                using (var graphics = Graphics.FromImage(hotThumbImage)) {
                    ControlPaint.DrawButton(graphics, thumbBounds, ButtonState.Normal);
                }
                using (var graphics = Graphics.FromImage(pressedThumbImage)) {
                    ControlPaint.DrawButton(graphics, thumbBounds, ButtonState.Inactive);
                    var brush = new HatchBrush(HatchStyle.Percent50, SystemColors.Window, SystemColors.Control);
                    var bounds = new Rectangle(2, 2, thumbBounds.Width - 4, thumbBounds.Height - 4);
                    graphics.FillRectangle(brush, bounds);
                }
            }
            
            // Example: with the fallback thumb width of 21 this is 37 - 6 + 10 = 41.
            trackLeft = LevelWidth - TrackOffset + thumbWidth / 2;
        }

        public AudioLevelSubItemRenderer(ListViewItem item, ColumnProperty property) : base(item, property) {
            level = (int)Value;
        }

        /// <summary>
        /// Copies every pixel except the four corners. The left and right columns skip their top
        /// and bottom rows, and the middle columns are copied at full height. The destination
        /// corners keep whatever they held, which is transparent for a new ARGB bitmap.
        /// </summary>
        private static void SoftCopy(Image source, Image destination) {
            using (var graphics = Graphics.FromImage(destination)) {
                var bounds = new Rectangle(0, 1, 1, source.Height - 2);
                graphics.DrawImage(source, bounds, bounds, GraphicsUnit.Pixel);
                bounds = new Rectangle(1, 0, source.Width - 2, source.Height);
                graphics.DrawImage(source, bounds, bounds, GraphicsUnit.Pixel);
                bounds = new Rectangle(source.Width - 1, 1, 1, source.Height - 2);
                graphics.DrawImage(source, bounds, bounds, GraphicsUnit.Pixel);
            }
        }

        public override bool IsDefaultState {
            get { return !mouseDown && !mouseOver; }
        }

        public static string GetLevelText(int level) {
            string levelText = level.ToString();
            // Any level at or below LevelMin shows as minus infinity instead of a number.
            if (level <= LevelMin) {
                levelText = "-∞";
            }
            return levelText;
        }

        public static int ForceLevelBounds(int level) {
            if (level < LevelMin) {
                level = LevelMin;
            }
            if (level > LevelMax) {
                level = LevelMax;
            }
            return level;
        }

        protected override void DrawSubItem(Graphics graphics, Rectangle bounds) {
            level = (int)Value;
            DrawBackground(graphics, bounds);

            var levelSize = TextRenderer.MeasureText(level.ToString(), subItem.Font);
            var levelTop = bounds.Top + bounds.Height.GetCenterOffset(levelSize.Height);
            // The label box is LevelWidth wide and right-aligned, so the text ends just before the
            // slider.
            var levelBounds = new Rectangle(bounds.Left, levelTop, LevelWidth, levelSize.Height);
            var levelText = GetLevelText(level) + " dB";
            TextRenderer.DrawText(graphics, levelText, subItem.Font, levelBounds, ForeColor, BackColor, TextFormatFlags.Right);

            var trackTop = bounds.Top + bounds.Height.GetCenterOffset(TrackHeight);
            graphics.DrawImageUnscaled(trackImage, bounds.Left + trackLeft, trackTop);

            var thumbTop = bounds.Top + bounds.Height.GetCenterOffset(thumbHeight);
            // Integer division maps the 110-unit range onto 55 pixels: LevelMin gives 37, 0 gives
            // 37 + 43 = 80, and LevelMax gives 37 + 55 = 92.
            thumbLeft = ThumbStart + ((level - LevelMin) / 2);
            var thumbBounds = new Rectangle(bounds.Left + thumbLeft, thumbTop, thumbWidth, thumbHeight);
            // Disabled takes precedence over pressed, and pressed over hot.
            if (!Enabled) {
                graphics.DrawImageUnscaled(disabledThumbImage, thumbBounds);
            } else if (mouseDown) {
                graphics.DrawImageUnscaled(pressedThumbImage, thumbBounds);
            } else if (mouseOver) {
                graphics.DrawImageUnscaled(hotThumbImage, thumbBounds);
            } else {
                graphics.DrawImageUnscaled(thumbImage, thumbBounds);
            }

            // displayedValue records the number without the dB suffix.
            displayedValue = level.ToString();
        }

        public override bool OnMouseDown(MouseEventArgs e) {
            if (!Enabled || !thumbBounds.Contains(e.Location)) {
                return false;
            }
            mouseStart = e.X;
            levelStart = level;
            mouseDown = true;
            DrawSubItem();
            return true;
        }

        public override bool OnMouseMove(MouseEventArgs e) {
            if (!Enabled) {
                return false;
            }
            if (mouseDown) {
                // If the left button is no longer held, the drag ends here even without a
                // mouse-up.
                if ((e.Button & MouseButtons.Left) != MouseButtons.Left) {
                    mouseDown = false;
                }
            }
            thumbBounds = new Rectangle(subItem.Bounds.Left + thumbLeft, subItem.Bounds.Top + subItem.Bounds.Height.GetCenterOffset(thumbHeight), thumbWidth, thumbHeight);
            var thumbOver = thumbBounds.Contains(e.Location);
            // Plain hover with no change in whether the thumb is under the pointer needs no
            // redraw, so the event is not claimed.
            if (thumbOver == mouseOver && !mouseDown) {
                return false;
            }
            mouseOver = thumbOver;
            if (mouseDown) {
                // Two level units per pixel mirror the halving in DrawSubItem. Example: starting
                // at -20, a 3-pixel move right gives -14, and a 12-pixel move gives 4, which snaps
                // to 0 because the -4..4 band is pulled to zero.
                level = levelStart + ((e.X - mouseStart) * 2);
                level = ForceLevelBounds(level);
                if ((level > -5) && (level < 5)) {
                    level = 0;
                }
                property.SetValue(item.Tag, level);
                OnChanged();
            }
            DrawSubItem();
            return true;
        }

        public override bool OnMouseUp(MouseEventArgs e) {
            if (!mouseDown) {
                return false;
            }
            mouseDown = false;
            DrawSubItem();

            // Returns true only when the release lands on the thumb hit box.
            return thumbBounds.Contains(e.Location);
        }
    }
}
