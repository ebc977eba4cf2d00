/*
 * Places a TimeCodeCanvas over a numeric up-down box, so the box supplies the border and spin
 * buttons while the canvas draws and edits the value. Both use one TimeCodeObject, taken from the
 * canvas. Spin clicks and wheel steps change the box's Value, and numericUpDown_ValueChanged
 * applies that Value to the canvas's selected unit, clamps the total to the frame limits and
 * resets Value to 0. Focus that enters the box is passed to the canvas, and each time code change
 * is raised again as TimeCodeChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.UserInterface;

namespace MivaTro.Enterprise.Infrastructure.TimeCode
{
	[DefaultEvent("TimeCodeChanged")]
    [ToolboxBitmap("MivaTro.Enterprise.Infrastructure.TimeCode.TimeCodeEditor")]
	public class TimeCodeEditor : UserControl
	{
		/// <summary>
		/// Gap kept between the canvas and the edges of the up-down box behind it.
		/// </summary>
		private const int BorderSize = 2;

		private readonly TimeCodeObject timeCode;
		private int minimumFrames;
		private int maximumFrames;

		private IContainer components;
		private ModifiedNumericUpDown numericUpDown;
		private TimeCodeCanvas timeCodeCanvas;

		public event Action EnterPressed;

		public event EventHandler TimeCodeChanged;

		/// <summary>
		/// Control for displaying and editing a time code object
		/// </summary>
		public TimeCodeEditor()
		{
            InitializeComponent();

            // The canvas's time code is shared rather than copied, so edits on the canvas and
            // through these properties act on one object.
            timeCode = timeCodeCanvas.TimeCode;

			// Assigned through the properties so the current value is pulled into the 0 to
			// Int32.MaxValue range.
			MinimumFrames = 0;
			MaximumFrames = Int32.MaxValue;

			// Mouse wheel events
			numericUpDown.MouseWheel += numericUpDown_MouseWheel;
            timeCodeCanvas.MouseWheel += timeCodeCanvas_MouseWheel;

			timeCode.Changed += timeCode_Changed;
		}

		/// <summary>
		/// Subscribers attach directly to the shared time code's Changed event, while
		/// TimeCodeChanged is raised by this control with itself as sender.
		/// </summary>
		public event Action FramesChanged
		{
			add { timeCode.Changed += value; }
			remove { timeCode.Changed -= value; }
		}

		/// <summary>
		/// Minimum time (in frames) for this control (Default: 0)
		/// </summary>
		public int MinimumFrames
		{
			get {return minimumFrames;}
			set
            {
                // Raising the minimum pulls a smaller current value up to it; for example, at 10
                // frames, MinimumFrames = 25 sets the time code to 25.
                minimumFrames = value;
                if(timeCode.TotalFrames < value)
                    timeCode.TotalFrames = value;
            }
		}

		/// <summary>
		/// Maximum time (in frames) for this control (Default: Int.MaxValue)
		/// </summary>
		public int MaximumFrames
		{
			get {return maximumFrames;}
			set
			{
				// Lowering the maximum pulls a larger current value down to it.
				maximumFrames = value;
                if(timeCode.TotalFrames > value)
                    timeCode.TotalFrames = value;
			}
		}

		public FrameRate FrameRate
		{
		    get {return timeCode.FrameRate;}
            set {timeCode.FrameRate = value;}
		}

		public FrameRateType FrameRateType
		{
			get { return timeCode.FrameRateType; }
            set { timeCode.FrameRateType = value;}
		}

		/// <summary>
		/// Total frames for this control
		/// </summary>
		public int Frames
		{
            get { return timeCode.TotalFrames; }
			set
            {
                // When unsigned, a negative value becomes 0 before the limit check; with
                // MaximumFrames = 100, 150 becomes 100.
                if(value < 0)
                {
                    if(!Signed)
                        value = 0;
                }

                if(value < MinimumFrames)
                    value = MinimumFrames;
                else if(value > MaximumFrames)
                    value = MaximumFrames;
    
                timeCode.TotalFrames = value;
            }
		}

		public bool Signed
		{
            get { return timeCode.Signed; }
			set
			{
                // Turning signing on widens a zero minimum to Int32.MinValue so negatives are
                // allowed, and turning it off restores 0; any other minimum is kept.
                if(value && (MinimumFrames == 0))
                    MinimumFrames = Int32.MinValue;
                else if(!value && (MinimumFrames == Int32.MinValue))
                    MinimumFrames = 0;

                timeCode.Signed = value;
                // The canvas width depends on whether a sign is shown, so both controls are
                // resized.
                UpdateControlLayout();
			}
		}

		public TimeCode TimeCode
		{
			get { return timeCode.TimeCode; }
			set
			{
                // An out-of-range value is replaced by a new TimeCode at the limit that keeps the
                // value's frame rate and sign setting.
                if(value.TotalFrames < MinimumFrames)
                    value = new TimeCode(MinimumFrames, value.FrameRate, value.Signed);
                else if(value.TotalFrames > MaximumFrames)
                    value = new TimeCode(MaximumFrames, value.FrameRate, value.Signed);

                timeCode.TimeCode = value;
			}
		}

		public int VerticalOffset
		{
			get { return timeCodeCanvas.TextVerticalOffset; }
			set { timeCodeCanvas.TextVerticalOffset = value; }
		}

		protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
		{
			// The requested size is ignored, and the control takes the size of its up-down box.
			base.SetBoundsCore(x, y, numericUpDown.Width, numericUpDown.Height, specified);
		}

		private void UpdateControlLayout()
		{
            // In right-to-left layout, the canvas is placed against the right edge instead of the
            // left.
            if(RightToLeft == RightToLeft.Yes)
                timeCodeCanvas.Left = Width - (timeCodeCanvas.Width + BorderSize);
            else
                timeCodeCanvas.Left = BorderSize;

			timeCodeCanvas.Top = BorderSize;

            timeCodeCanvas.Height = Height - (BorderSize * 2);

			// UpdateSize runs after the height is set, because it positions the text using Height,
			// and before the box width is taken from the canvas.
			timeCodeCanvas.UpdateSize();

            // For example, a 59-pixel canvas with 16-pixel buttons gives 59 + 16 + 4 + 1 = 80.
            numericUpDown.Width = timeCodeCanvas.Width + numericUpDown.UpDownButtons.Width + (BorderSize * 2) + 1;

            Width = numericUpDown.Width;
            Height = numericUpDown.Height;
		}

        /// <summary>
        /// Reports focus when either child holds it, since entering the box moves focus into the
        /// canvas.
        /// </summary>
        public override bool Focused
        {
            get { return base.Focused || timeCodeCanvas.Focused || numericUpDown.Focused; }
        }

        public void RefreshDisplay()
        {
            timeCodeCanvas.Refresh();
        }

		private void TimeCodeEditor_VisibleChanged(object sender, EventArgs e)
		{
			UpdateControlLayout();
		}

		private void TimeCodeEditor_Resize(object sender, EventArgs e)
		{
			UpdateControlLayout();
		}

        private void numericUpDown_FontChanged(object sender, EventArgs e)
        {
			UpdateControlLayout();
		}

        private void numericUpDown_MouseWheel(object sender, MouseEventArgs e)
        {
        }

        private void timeCodeCanvas_MouseWheel(object sender, MouseEventArgs e)
        {
            var travel = (decimal)Math.Abs(e.Delta);
            // Dividing the travel by the signed delta gives 1 or -1; for example, 120 / -120 = -1.
            var direction = travel / e.Delta;

            // Create a differential value so we can scale based on the mouse wheel delta.
            // The mouse wheel travel of 120 is usually a full click / jump.
            decimal differentialValue = numericUpDown.Increment * travel / 120;

            // We need to use ceiling so we don't round down the fractinal values like "0.360".
            // Make it an integer so we can choose a proper nudging increment.
            int intValue = (int)Math.Ceiling(differentialValue);

            // Sets the targeted frame amount.
            numericUpDown.Value += intValue * direction;
        }

		private void timeCodeCanvas_KeyDown(object sender, KeyEventArgs e)
		{
			// Return raises EnterPressed only when there are subscribers.
			if (e.KeyCode == Keys.Return && EnterPressed != null)
                EnterPressed();
		}

		private void numericUpDown_ValueChanged(object sender, EventArgs e)
		{
			// Value acts as a one-shot step; resetting it to 0 below fires this handler again, and
			// that call returns here.
			if (numericUpDown.Value == 0)
				return;

			int incrementValue = (int) numericUpDown.Value;

            TimeCodeUnitType unit = timeCodeCanvas.SelectedUnit;
			// Total of the unit before the step, used below to tell whether the unit was already
			// zero.
			int previousUnitValue = (int)timeCode.GetTotalUnits(unit);

			// One up-click with an Increment of 1 moves Value from 0 to 1 and adds 1 to the
			// selected unit.
			timeCode[unit] += incrementValue;

			// The total is clamped to the frame limits; otherwise, when unsigned and a non-frame
			// unit stays at zero while frames remain, Frames is set to 0.
			if (timeCode.TotalFrames < MinimumFrames)
				timeCode.TotalFrames = MinimumFrames;
			else if (timeCode.TotalFrames > MaximumFrames)
				timeCode.TotalFrames = MaximumFrames;
			else if(timeCode.GetTotalUnits(unit) == 0 && previousUnitValue == 0 && timeCode.TotalFrames > 0 && unit != TimeCodeUnitType.Frames && !this.Signed)
				this.Frames = 0;

			// Reset so the next click or wheel step starts from 0.
			numericUpDown.Value = 0;
		}

		private void numericUpDown_Enter(object sender, EventArgs e)
		{
			// Focus arriving at the box is passed to the canvas, so its highlight and key handling
			// apply.
			timeCodeCanvas.Focus();
			timeCodeCanvas.Invalidate();
		}

		private void numericUpDown_Leave(object sender, EventArgs e)
		{
            timeCodeCanvas.Invalidate();
		}

		private void numericUpDown_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return && EnterPressed != null)
                EnterPressed();
		}

		private void numericUpDown_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Typed characters go to the canvas's digit entry; a non-digit makes the string fail
			// to parse, so it is ignored there.
			timeCodeCanvas.SelectedUnitText += e.KeyChar.ToString();
		}

		private void numericUpDown_KeyUp(object sender, KeyEventArgs e)
		{
			// Clears the box's own text after each key; the character has already gone to the
			// canvas in KeyPress.
			numericUpDown.ResetText();
		}

		private void timeCode_Changed()
		{
		    // Raised again with this control as sender, for handlers that expect an EventHandler.
		    if (TimeCodeChanged != null)
                TimeCodeChanged(this, EventArgs.Empty);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		/// <summary>
		/// The canvas is added first, so it sits above the box in z-order and covers the box's text
		/// area.
		/// </summary>
		private void InitializeComponent()
		{
			timeCodeCanvas = new TimeCodeCanvas();
			numericUpDown = new ModifiedNumericUpDown();
			((ISupportInitialize)numericUpDown).BeginInit();
			SuspendLayout();
			// 
			// timeCodeCanvas
			// 
			timeCodeCanvas.Location = new Point(2, 2);
			timeCodeCanvas.Name = "timeCodeCanvas";
			timeCodeCanvas.SelectedUnit = TimeCodeUnitType.Frames;
			timeCodeCanvas.SelectedUnitText = "";
			timeCodeCanvas.Size = new Size(59, 16);
			timeCodeCanvas.TabIndex = 1;
			timeCodeCanvas.TextVerticalOffset = 0;
			timeCodeCanvas.KeyDown += timeCodeCanvas_KeyDown;
			// 
			// numericUpDown
			// 
			numericUpDown.Location = new Point(0, 0);
			numericUpDown.Minimum = new decimal(new int[] { 100, 0, 0, int.MinValue });
			numericUpDown.Name = "numericUpDown";
			numericUpDown.Size = new Size(78, 20);
			numericUpDown.TabIndex = 0;
			numericUpDown.ValueChanged += numericUpDown_ValueChanged;
			numericUpDown.Leave += numericUpDown_Leave;
			numericUpDown.FontChanged += numericUpDown_FontChanged;
			numericUpDown.KeyUp += numericUpDown_KeyUp;
			numericUpDown.KeyPress += numericUpDown_KeyPress;
			numericUpDown.Enter += numericUpDown_Enter;
			numericUpDown.KeyDown += numericUpDown_KeyDown;
			// 
			// TimeCodeEditor
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.None;
			BackColor = SystemColors.Window;
			Controls.Add(timeCodeCanvas);
			Controls.Add(numericUpDown);
			DoubleBuffered = true;
			Name = "TimeCodeEditor";
			Size = new Size(150, 57);
			VisibleChanged += TimeCodeEditor_VisibleChanged;
			Resize += TimeCodeEditor_Resize;
			((ISupportInitialize)numericUpDown).EndInit();
			ResumeLayout(false);
		}
    }
}
