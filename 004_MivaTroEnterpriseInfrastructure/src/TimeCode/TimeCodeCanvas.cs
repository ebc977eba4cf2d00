/*
 * Draws a time code as one line of text and lets the user pick a unit with the mouse or the arrow
 * keys, then change it with the arrow keys or digit keys. UpdateSize measures the font, builds a
 * rectangle for every unit except None, and sets the width. Paint and GetUnitAt both read those
 * rectangles, so UpdateSize must run before either. Typed digits collect in selectedUnitText and
 * are written to the time code at once. That text is cleared when the unit changes, when the time
 * code raises Changed, or once two characters are reached.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.Drawing;

namespace MivaTro.Enterprise.Infrastructure.TimeCode
{
    public class TimeCodeCanvas : UserControl
    {
		private readonly TimeCodeObject timeCode;

		/// <summary>
		/// Extra vertical shift of the text; it only takes effect the next time UpdateSize
		/// recomputes offset.Y, because setting TextVerticalOffset neither re-measures nor
		/// repaints.
		/// </summary>
		private int textVerticalOffset;
		/// <summary>
		/// Hit areas for the units, replaced on each UpdateSize call and read by both GetUnitAt and
		/// Paint.
		/// </summary>
		private Dictionary<TimeCodeUnitType, Rectangle> unitRectangles;
		private Size signSize;
        private Size unitSize;
		private Size colonSize;
		private Size periodSize;
		private Size timeCodeSize;
		/// <summary>
		/// Top-left point of the text; X stays 2, while UpdateSize recomputes Y from the control
		/// height.
		/// </summary>
		private Point offset = new Point(2, 1);

		private TimeCodeUnitType selectedUnit;
		/// <summary>
		/// Digits typed so far for the selected unit; while it is non-empty, Paint shows it instead
		/// of the stored value.
		/// </summary>
		private string selectedUnitText = "";

		private IContainer components;

		/// <summary>
		/// Control for displaying and editing a time code object
		/// </summary>
		public TimeCodeCanvas()
		{
			timeCode = new TimeCodeObject();
			InitializeComponent();
			timeCode.Changed += timeCode_Changed;

			// UpdateSize needs the window handle for Graphics.FromHwnd and reads the time code's
			// Signed flag, so it runs after the time code exists; it also fills unitRectangles
			// before the first paint.
			UpdateSize();
			// Assigned through the property so the typed text is cleared and a repaint is
			// requested.
			SelectedUnit = TimeCodeUnitType.Frames;
		}

		/// <summary>
		/// The underlying time code object for this control
		/// </summary>
		public TimeCodeObject TimeCode
		{
			get
            {
                return timeCode;
            }
		}

		/// <summary>
		/// Currently selected time code unit
		/// </summary>
		public TimeCodeUnitType SelectedUnit
		{
			get
            {
                return selectedUnit;
            } 
            set
            {
                selectedUnit = value;
                // Switching units drops any partial entry so digits typed for one unit never carry
                // over to another.
                selectedUnitText = "";
                Invalidate();
            }
		}

		public string SelectedUnitText
		{
            get
            {
                return selectedUnitText;
            } 
            set
            {
                int unit;

                // Text that is not a whole number, including the empty string, is ignored and
                // changes neither the text nor the time code.
                if (!Int32.TryParse(value, out unit))
                    return;
                
                timeCode[selectedUnit] = unit;
                // The text is stored after the unit is written, so it survives even if that write
                // raises Changed and timeCode_Changed clears it.
                selectedUnitText = value;

                // Two characters complete an entry, so the next digit starts a new value; typing
                // 1, 5, 3 sets the unit to 1, then 15, then 3.
                if (selectedUnitText.Length >= 2)
                    selectedUnitText = "";
            }
		}

		public int TextVerticalOffset
		{
			get { return textVerticalOffset; }
			set { textVerticalOffset = value; }
		}

		/// <summary>
		/// Arrow keys are claimed as input keys so KeyDown receives them for moving between units
		/// and stepping values.
		/// </summary>
		protected override bool IsInputKey(Keys keyData)
        {
            switch(keyData)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    return true;

                default:
                    return base.IsInputKey(keyData);
            }
        }

        /// <summary>
        /// Returns the first unit whose rectangle contains the point, or None over the sign, a
        /// separator or empty space.
        /// </summary>
        private TimeCodeUnitType GetUnitAt(int x, int y)
        {
            foreach(TimeCodeUnitType unit in unitRectangles.Keys)
            {
                if(unitRectangles[unit].Contains(x, y))
                    return unit;
            }
            return TimeCodeUnitType.None;
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            // The requested width is ignored and recomputed from the measured sign and time code
            // text plus the left offset, so the width follows the font only.
            width = offset.X + signSize.Width + timeCodeSize.Width;
            
            base.SetBoundsCore(x, y, width, height, specified);
        }

        /// <summary>
        /// Updates the size of this control based on the time code to be displayed
        /// </summary>
        public void UpdateSize()
        {
            // A new dictionary is built so the rectangles match the current font and sign setting.
            unitRectangles = new Dictionary<TimeCodeUnitType, Rectangle>();

            Graphics graphics = Graphics.FromHwnd(Handle);
            var proposed = new Size(Int32.MaxValue, Int32.MaxValue);

            if(timeCode.Signed)
                signSize = TextRenderer.MeasureText(graphics, "+ ", Font, proposed, TextFormatFlags.NoPadding);
            else
                signSize = new Size();

            // Every unit is measured as two digits; this one size is used for all unit rectangles.
            unitSize = TextRenderer.MeasureText(graphics, "00", Font, proposed, TextFormatFlags.NoPadding);
            colonSize = TextRenderer.MeasureText(graphics, ":", Font, proposed, TextFormatFlags.NoPadding);
            periodSize = TextRenderer.MeasureText(graphics, ".", Font, proposed, TextFormatFlags.NoPadding);
            timeCodeSize = TextRenderer.MeasureText(graphics, "00:00:00.00", Font, proposed, TextFormatFlags.NoPadding);

            // The vertical position adds the GetCenterOffset result for the text height,
            // TextVerticalOffset and a one-pixel upward shift.
            offset.Y = Height.GetCenterOffset(timeCodeSize.Height) + textVerticalOffset - 1;
            
            Point location = new Point(offset.X, offset.Y);
            if(timeCode.Signed)
                location.X += signSize.Width;

            // Units are laid out left to right in enum value order, each two digits wide and
            // followed by its separator; with a pair width of 14 and a colon width of 4, the first
            // two units start at x = 2 and 20 when unsigned.
            foreach(TimeCodeUnitType unit in Enum.GetValues(typeof(TimeCodeUnitType)))
            {
                if(unit == TimeCodeUnitType.None)
                    continue;

                Rectangle rect = new Rectangle(location, unitSize);
                unitRectangles[unit] = rect;

                // Seconds is followed by the period before the frames, and every other unit by a
                // colon, matching the 00:00:00.00 measuring string.
                if(unit == TimeCodeUnitType.Seconds)
                    location.X += unitSize.Width + periodSize.Width;
                else
                    location.X += unitSize.Width + colonSize.Width;
            }

            int width = timeCodeSize.Width + offset.X;

            if(timeCode.Signed)
                width += signSize.Width;

            // Setting Width passes through SetBoundsCore, which computes the same value from the
            // measured sizes.
            Width = width;
        }

        /// <summary>
        /// A change to the time code repaints and discards any partial entry, so the highlight
        /// shows the stored value.
        /// </summary>
        void timeCode_Changed()
        {
            Invalidate();
            selectedUnitText = "";
        }

        private void TimeCodeCanvas_FontChanged(object sender, EventArgs e)
        {
            UpdateSize();
        }

		private void TimeCodeCanvas_Paint(object sender, PaintEventArgs e)
		{
		    // The whole image is composed in a bitmap and copied to the screen in one DrawImage
		    // call.
		    using (var buffer = new Bitmap(Width, Height))
		    {
		        using (Graphics graphics = Graphics.FromImage(buffer))
		        {
		            Color color = BackColor;
		            Color textColor = ForeColor;

		            // A disabled control ignores BackColor and ForeColor and uses system colours.
		            if (!Enabled)
		            {
		                color = SystemColors.Control;
		                textColor = SystemColors.GrayText;
		            }
		            SolidBrush brush = new SolidBrush(color);
		            graphics.FillRectangle(brush, 0, 0, Width, Height);

		            Rectangle rect = new Rectangle(offset, timeCodeSize);

		            // The box is widened by the sign width, the same space that UpdateSize
		            // reserves before the first unit rectangle.
		            if (timeCode.Signed)
		                rect.Width += signSize.Width;

		            string text = timeCode.ToString();
		            TextRenderer.DrawText(graphics, text, Font, rect, textColor, color,
		                                  TextFormatFlags.NoPadding | TextFormatFlags.Right);

		            // The highlight only appears while this control or its parent has focus.
		            if (Focused || Parent.Focused)
		            {
		                if (selectedUnit != TimeCodeUnitType.None)
		                {
		                    // The highlight is drawn over the already-drawn digits using the
		                    // rectangle from UpdateSize.
		                    rect = unitRectangles[selectedUnit];

		                    graphics.FillRectangle(SystemBrushes.Highlight, rect);

		                    text = selectedUnitText;
		                    // With nothing typed, the stored value is shown padded to two digits;
		                    // for example, 7 is drawn as 07.
		                    if (selectedUnitText == "")
		                    {
		                        int unit = timeCode[selectedUnit];
		                        text = String.Format("{0:0#}", unit);
		                    }
		                    TextRenderer.DrawText(graphics, text, Font, rect,
		                                          SystemColors.HighlightText,
		                                          SystemColors.Highlight,
		                                          TextFormatFlags.Right | TextFormatFlags.NoPadding);
		                }
		            }
		        }
		        e.Graphics.DrawImage(buffer, 0, 0);
		    }
		}

        private void TimeCodeCanvas_MouseDown(object sender, MouseEventArgs e)
        {
            TimeCodeUnitType unit = GetUnitAt(e.X, e.Y);

            if(unit == TimeCodeUnitType.None)
                return;

            // Clicking a unit selects it and clears any partial entry; clicks outside every unit
            // leave the selection unchanged.
            SelectedUnit = unit;
            Invalidate();
        }

        private void TimeCodeCanvas_MouseMove(object sender, MouseEventArgs e)
        {
            Cursor cursor = Cursors.Default;

            // The I-beam marks points over a selectable unit; the cursor is only reassigned when
            // it differs.
            if(GetUnitAt(e.X, e.Y) != TimeCodeUnitType.None)
                cursor = Cursors.IBeam;

            if(Cursor != cursor)
                Cursor = cursor;
        }

        /// <summary>
        /// Repainting on focus changes makes the highlight appear or disappear.
        /// </summary>
        private void TimeCodeCanvas_Enter(object sender, EventArgs e)
        {
            Invalidate();
        }

        private void TimeCodeCanvas_Leave(object sender, EventArgs e)
        {
            Invalidate();
        }

        private void TimeCodeCanvas_KeyDown(object sender, KeyEventArgs e)
        {
            switch(e.KeyCode)
            {
                case Keys.Left:
                    // Left and Right step through units by enum value and stop at Hours and
                    // Frames; the property setter also clears typed text.
                    if(selectedUnit != TimeCodeUnitType.Hours)
                        SelectedUnit--;
                    break;

                case Keys.Right:
                    if(selectedUnit != TimeCodeUnitType.Frames)
                        SelectedUnit++;
                    break;
                case Keys.Up:
                    // Up and Down add or subtract one on the selected unit through the time code
                    // indexer.
                    timeCode[selectedUnit]++;
                    break;

                case Keys.Down:
                    timeCode[selectedUnit]--;
                    // After a decrement, if the selected unit's total reaches zero while frames
                    // remain and the unit is not Frames, the selection moves one unit to the
                    // right.
                    if (timeCode.GetTotalUnits(selectedUnit) == 0 && timeCode.TotalFrames > 0 && selectedUnit != TimeCodeUnitType.Frames)
                        SelectedUnit++;
                    break;
            }

            if(e.KeyData >= Keys.D0 && e.KeyData <= Keys.D9)
            {
                // Keys.D0 to D9 are consecutive values, so the difference is the digit; for
                // example, D7 minus D0 gives 7.
                int value = e.KeyData - Keys.D0;
                // Appending through SelectedUnitText parses the running string and writes it into
                // the selected unit.
                SelectedUnitText += value.ToString();
            }

            if (e.KeyData >= Keys.NumPad0 && e.KeyData <= Keys.NumPad9)
            {
                // Numeric-pad digits are handled the same way, using their own consecutive range.
                int value = e.KeyData - Keys.NumPad0;
                SelectedUnitText += value.ToString();
            }


        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the paint, mouse, focus, font and key handlers; the designer size passes through
        /// SetBoundsCore, and the real width is set later by UpdateSize.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            DoubleBuffered = true;
            Name = "TimeCodeCanvas";
            Size = new Size(389, 150);
            Paint += TimeCodeCanvas_Paint;
            MouseMove += TimeCodeCanvas_MouseMove;
            Leave += TimeCodeCanvas_Leave;
            FontChanged += TimeCodeCanvas_FontChanged;
            MouseDown += TimeCodeCanvas_MouseDown;
            Enter += TimeCodeCanvas_Enter;
            KeyDown += TimeCodeCanvas_KeyDown;
            ResumeLayout(false);
        }
	}
}
