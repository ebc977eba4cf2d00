/*
 * Paints an opacity value from 0 to 128 in a list view cell as a right-aligned number beside a
 * small horizontal slider, and lets the user drag the slider's thumb to change it. The static
 * constructor builds the track image and four thumb images once. It uses TrackBarRenderer when
 * visual styles are supported and ControlPaint buttons otherwise. Each paint re-reads the value
 * and places the thumb at ThumbStart plus half the opacity. OnMouseMove rebuilds the thumb hit
 * rectangle and handles hover and dragging. A press starts a drag only when it lands inside that
 * rectangle, and while dragging each pixel of horizontal movement changes the opacity by 2. The
 * new value is written to the property, Changed is raised and the cell is invalidated.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using MivaTro.Enterprise.Infrastructure.Drawing;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor.SubItemRenderers
{
	public class OpacitySubItemRenderer : SubItemRenderer
	{
		/// <summary>
		/// Width of the area left of the slider in which the number is right-aligned.
		/// </summary>
		private const int LevelWidth = 24;

		/// <summary>
		/// Set once in the static constructor to 18 plus half the thumb width; with the 21-pixel
		/// fallback thumb this is 28.
		/// </summary>
		private static readonly int trackLeft;
		private const int TrackWidth = 76;
		private const int TrackHeight = 3;
		private const int TrackOffset = 6;

		/// <summary>
		/// Thumb offset at opacity 0. At OpacityMax the thumb sits at 24 + 128 / 2 = 88.
		/// </summary>
		private const int ThumbStart = 24;

		/// <summary>
		/// The defaults 21 by 11 are kept on the classic path and replaced by the visual-style
		/// thumb size otherwise.
		/// </summary>
		private static readonly int thumbWidth;
		private static readonly int thumbHeight;

		/// <summary>
		/// The thumb offset from the last paint. OnMouseMove uses it to rebuild the hit rectangle.
		/// </summary>
		private int thumbLeft;
		/// <summary>
		/// The thumb hit rectangle in list view coordinates. It is updated only in OnMouseMove, so
		/// presses and releases test against the position from the last move.
		/// </summary>
		private Rectangle thumbBounds;

		private static readonly Image trackImage;
		private static readonly Image thumbImage;
		private static readonly Image disabledThumbImage;
		private static readonly Image hotThumbImage;
		private static readonly Image pressedThumbImage;

		public const int OpacityMin = 0;
		public const int OpacityMax = 128;

		private int opacity;
		/// <summary>
		/// The opacity and mouse X captured at the press; a drag measures from these.
		/// </summary>
		private int opacityStart;

		private bool mouseDown;
		private int mouseStart;
		private bool mouseOver;

		static OpacitySubItemRenderer()
		{
			thumbWidth = 21;
			thumbHeight = 11;

			var trackRectangle = new Rectangle(0, 0, TrackWidth, TrackHeight);
			// A new 32-bit ARGB bitmap starts fully transparent, so the corners SoftCopy skips
			// stay clear.
			trackImage = new Bitmap(TrackWidth, TrackHeight, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

			if (TrackBarRenderer.IsSupported)
			{
				using (var bitmap = new Bitmap(TrackWidth, TrackHeight))
				{
					using (var g = Graphics.FromImage(bitmap))
					{
						TrackBarRenderer.DrawHorizontalTrack(g, trackRectangle);
						// The visual-style thumb size replaces the fallback size, and every thumb
						// image below is created at that size.
						var size = TrackBarRenderer.GetRightPointingThumbSize(g, TrackBarThumbState.Normal);
						thumbWidth = size.Width;
						thumbHeight = size.Height;
					}

					SoftCopy(bitmap, trackImage);
				}

				thumbImage = new Bitmap(thumbWidth, thumbHeight, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
				disabledThumbImage = new Bitmap(thumbWidth, thumbHeight, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
				hotThumbImage = new Bitmap(thumbWidth, thumbHeight, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
				pressedThumbImage = new Bitmap(thumbWidth, thumbHeight, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

				var thumbRectangle = new Rectangle(0, 0, thumbWidth, thumbHeight);

				using (var bitmap = new Bitmap(thumbWidth, thumbHeight))
				{
					using (var g = Graphics.FromImage(bitmap))
					{
						TrackBarRenderer.DrawVerticalThumb(g, thumbRectangle, TrackBarThumbState.Normal);
					}

					SoftCopy(bitmap, thumbImage);
				}

				using (var bitmap = new Bitmap(thumbWidth, thumbHeight))
				{
					using (var g = Graphics.FromImage(bitmap))
					{
						TrackBarRenderer.DrawVerticalThumb(g, thumbRectangle, TrackBarThumbState.Disabled);
					}

					SoftCopy(bitmap, disabledThumbImage);
				}

				using (var bitmap = new Bitmap(thumbWidth, thumbHeight))
				{
					using (var g = Graphics.FromImage(bitmap))
					{
						TrackBarRenderer.DrawVerticalThumb(g, thumbRectangle, TrackBarThumbState.Hot);
					}

					SoftCopy(bitmap, hotThumbImage);
				}

				using (var bitmap = new Bitmap(thumbWidth, thumbHeight))
				{
					using (var g = Graphics.FromImage(bitmap))
					{
						TrackBarRenderer.DrawVerticalThumb(g, thumbRectangle, TrackBarThumbState.Pressed);
					}

					SoftCopy(bitmap, pressedThumbImage);
				}
			}
			else
			{
				// Classic fallback: the track is a window-coloured sunken rectangle and the thumbs
				// are buttons. The disabled and pressed thumbs are inactive buttons overlaid with
				// a 50% hatch inside a two-pixel margin. The hot thumb looks like the normal one.
				using (var g = Graphics.FromImage(trackImage))
				{
					g.FillRectangle(SystemBrushes.Window, trackRectangle);
					ControlPaint.DrawBorder3D(g, trackRectangle, Border3DStyle.SunkenInner);
				}

				thumbImage = new Bitmap(thumbWidth, thumbHeight);
				disabledThumbImage = new Bitmap(thumbWidth, thumbHeight);
				hotThumbImage = new Bitmap(thumbWidth, thumbHeight);
				pressedThumbImage = new Bitmap(thumbWidth, thumbHeight);

				var thumbRectangle = new Rectangle(0, 0, thumbWidth, thumbHeight);

				using (var g = Graphics.FromImage(thumbImage))
				{
					ControlPaint.DrawButton(g, thumbRectangle, ButtonState.Normal);
				}

				using (var g = Graphics.FromImage(disabledThumbImage))
				{
					ControlPaint.DrawButton(g, thumbRectangle, ButtonState.Inactive);

					var brush = new System.Drawing.Drawing2D.HatchBrush(
						System.Drawing.Drawing2D.HatchStyle.Percent50,
						SystemColors.Window, SystemColors.Control);

					var rectangle = new Rectangle(2, 2, thumbRectangle.Width - 4, thumbRectangle.Height - 4);

					g.FillRectangle(brush, rectangle);
				}

				using (var g = Graphics.FromImage(hotThumbImage))
				{
					ControlPaint.DrawButton(g, thumbRectangle, ButtonState.Normal);
				}

				using (var g = Graphics.FromImage(pressedThumbImage))
				{
					ControlPaint.DrawButton(g, thumbRectangle, ButtonState.Inactive);

					var brush = new System.Drawing.Drawing2D.HatchBrush(
						System.Drawing.Drawing2D.HatchStyle.Percent50,
						SystemColors.Window, SystemColors.Control);

					var rectangle = new Rectangle(2, 2, thumbRectangle.Width - 4, thumbRectangle.Height - 4);

					g.FillRectangle(brush, rectangle);
				}
			}

			// Computed last, because thumbWidth is only final after the branch above.
			trackLeft = 18 + (thumbWidth / 2);
		}

		public OpacitySubItemRenderer( ListViewItem item, ColumnProperty property ) : base( item, property )
		{
			// The initial opacity is taken from the property so a drag can start from it before
			// the first paint.
			opacity = (int)Value;
		}

		/// <summary>
		/// Copies everything except the four corner pixels. For the 76 by 3 track this means the
		/// left column (0,1,1,1), the middle block (1,0,74,3) and the right column (75,1,1,1).
		/// </summary>
		private static void SoftCopy(Image source, Image destination)
		{
			using (var g = Graphics.FromImage(destination))
			{
				var rectangle = new Rectangle(0, 1, 1, source.Height - 2);
				g.DrawImage(source, rectangle, rectangle, GraphicsUnit.Pixel);

				rectangle = new Rectangle(1, 0, source.Width - 2, source.Height);
				g.DrawImage(source, rectangle, rectangle, GraphicsUnit.Pixel);

				rectangle = new Rectangle(source.Width - 1, 1, 1, source.Height - 2);
				g.DrawImage(source, rectangle, rectangle, GraphicsUnit.Pixel);
			}
		}

		public override bool IsDefaultState
		{
			get
			{
				// Not in the default state while the pointer hovers the thumb or a drag is in
				// progress.
				return mouseDown == false && mouseOver == false;
			}
		}

		/// <summary>
		/// Clamps into 0..128. For example, -5 becomes 0 and 200 becomes 128.
		/// </summary>
		public static int ForceLevelBounds(int level)
		{
			if (level < OpacityMin)
				level = OpacityMin;

			if (level > OpacityMax)
				level = OpacityMax;

			return level;
		}

		protected override void DrawSubItem(Graphics graphics, Rectangle bounds)
		{
			// Re-read on every paint so changes made elsewhere to the property show up.
			opacity = (int)Value;

			DrawBackground(graphics, bounds);

			var textSize = TextRenderer.MeasureText(opacity.ToString(), subItem.Font);
			var top = bounds.Top + bounds.Height.GetCenterOffset(textSize.Height);

			var levelTextBounds = new Rectangle(bounds.Left, top, LevelWidth, textSize.Height);

			var text = opacity.ToString();

			TextRenderer.DrawText(graphics, text, subItem.Font,
				levelTextBounds, ForeColor, BackColor, TextFormatFlags.Right);

			var trackTop = bounds.Top + bounds.Height.GetCenterOffset(TrackHeight);
			graphics.DrawImageUnscaled(trackImage, bounds.Left + trackLeft, trackTop);

			var thumbTop = bounds.Top + bounds.Height.GetCenterOffset(thumbHeight);

			// Integer division moves the thumb one pixel per two opacity steps. For example, 64
			// and 65 both place it at 24 + 32 = 56.
			thumbLeft = ThumbStart + ((opacity - OpacityMin) / 2);

			var thumbRectangle = new Rectangle(bounds.Left + thumbLeft, thumbTop, thumbWidth, thumbHeight);

			// Image priority is disabled, then pressed, then hot, then normal.
			if (Enabled == false)
			{
				graphics.DrawImageUnscaled(disabledThumbImage, thumbRectangle);
			}
			else if (mouseDown == true)
			{
				graphics.DrawImageUnscaled(pressedThumbImage, thumbRectangle);
			}
			else if (mouseOver == true)
			{
				graphics.DrawImageUnscaled(hotThumbImage, thumbRectangle);
			}
			else
			{
				graphics.DrawImageUnscaled(thumbImage, thumbRectangle);
			}

			displayedValue = opacity.ToString();
		}

		public override bool OnMouseDown(MouseEventArgs e)
		{
			// Before any mouse move thumbBounds is an empty rectangle and contains no point, so
			// such a press is not handled.
			if (Enabled == false || thumbBounds.Contains(e.Location) == false)
				return false;

			mouseStart = e.X;
			opacityStart = opacity;

			mouseDown = true;
			DrawSubItem();

			return true;
		}

		public override bool OnMouseMove(MouseEventArgs e)
		{
			if (Enabled == false)
				return false;

			// A drag ends once the left button is no longer held, even if the release happened
			// elsewhere.
			if (mouseDown == true && (e.Button & MouseButtons.Left) != MouseButtons.Left)
				mouseDown = false;

			// The hit rectangle uses thumbLeft from the last paint and the same vertical centering
			// as DrawSubItem.
			var x = subItem.Bounds.Left + thumbLeft;
			var y = subItem.Bounds.Top + subItem.Bounds.Height.GetCenterOffset(thumbHeight);
			thumbBounds = new Rectangle(x, y, thumbWidth, thumbHeight);

			var mouseIsOverThumb = thumbBounds.Contains(e.Location);

			// With no change in hover state and no drag in progress the move is not handled and
			// nothing is redrawn.
			if (mouseIsOverThumb == mouseOver && mouseDown == false)
				return false;

			mouseOver = mouseIsOverThumb;

			if (mouseDown == true)
			{
				// Each pixel of movement changes the opacity by two. For example, starting at 40
				// and moving 10 pixels right gives 60; moving 100 pixels left gives -160, which is
				// clamped to 0.
				opacity = opacityStart + ((e.X - mouseStart) * 2);
				opacity = ForceLevelBounds(opacity);

				property.SetValue(item.Tag, opacity);

				OnChanged();
			}

			DrawSubItem();

			return true;
		}

		public override bool OnMouseUp(MouseEventArgs e)
		{
			if (mouseDown == false)
				return false;

			mouseDown = false;
			DrawSubItem();

			// Reports the release as handled only when it lands on the thumb rectangle from the
			// last move. The drag state is cleared and the cell is invalidated in either case.
			return thumbBounds.Contains(e.Location);
		}
	}
}
