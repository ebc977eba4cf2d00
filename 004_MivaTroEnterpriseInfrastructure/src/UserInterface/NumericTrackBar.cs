/*
 * Keeps a NumericControl and a ModifiedTrackBar showing one decimal value. A change from either
 * child goes through SetValue, which detaches both ValueChanged handlers, writes the number box,
 * writes the slider clamped to its own range, reattaches the handlers and raises ValueChanged.
 * Slider changes can first snap to a nearby entry of SnapValues, with nearness measured in pixels.
 * Mouse down and up on the slider and drag events from the number box drive MouseDrag, which
 * raises a start or finish event only when its state flips. The slider is laid out to the right of
 * the number box and is laid out again on resize, scaling, load and first show.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace MivaTro.Enterprise.Infrastructure.UserInterface
{
    /// <summary>
    /// NumericTrackBar is a combination of NumericControl and a ModifiedTrackBar, allowing a value to be changed
    /// either by the numeric control, or by sliding the track bar control. Both controls are synchronized still maintaining
    /// the expected inner behaviors.
    /// </summary>
    [Designer(typeof(ControlDesigner))]
    public class NumericTrackBar : UserControl
    {
        #region Fields (5) 

        /// <summary>
        /// Slider pixels not counted as thumb travel; trackBar_ValueChanged subtracts this from the
        /// slider width before turning value distances into pixels.
        /// </summary>
        private int trackBarPadding;

        /// <summary>
        /// Pixel distance under which a slider value jumps to a snap value.
        /// </summary>
        private int snapThreshold;

        /// <summary>
        /// Null turns snapping off; entries are checked in array order and the first one in range
        /// wins.
        /// </summary>
        private decimal[] snapValues;

        private bool mouseDrag;

        private IContainer components;

        /// <summary>
        /// Holds the full value; the slider may cover only part of its range.
        /// </summary>
        private NumericControl numericControl;

        private ModifiedTrackBar trackBar;

        #endregion Fields 

        #region Public Events (3) 
        
            /// <summary>
        /// Raised when the value of this numeric track bar changes .
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// Raised when MouseDrag goes from false to true, whether from a slider mouse-down or a
        /// drag started in the number box.
        /// </summary>
        public event EventHandler MouseDragStarted;

        /// <summary>
        /// Raised when MouseDrag goes from true to false.
        /// </summary>
        public event EventHandler MouseDragFinished;

        #endregion Public Events 

        #region Constructors (2) 

        /// <summary>
        /// Initializes a new instance of the <see cref="NumericTrackBar"/> class.
        /// </summary>
        public NumericTrackBar()
        {
            // The children only exist after InitializeComponent, so the handlers are hooked up
            // after it.
            InitializeComponent();
            RegisterHandlers();
            // Both widths are DPI-scaled, so snapping keeps the same on-screen feel at any scale.
            trackBarPadding = Drawing.GraphicsExtensions.MultiplyDpi(26);
            snapThreshold = Drawing.GraphicsExtensions.MultiplyDpi(4);
        }

        #endregion Constructors 

        #region Properties (15) 

        public int DecimalPlaces
        {
            get
            {
                return numericControl.DecimalPlaces;
            }
            set
            {
                // Both children get the same precision, so the slider's steps match the digits the
                // box shows.
                numericControl.DecimalPlaces = value;
                trackBar.DecimalPlaces = value;
            }
        }

        public decimal[] SnapValues
        {
            get
            {
                return snapValues;
            }
            set
            {
                // The array is stored by reference, so later changes to its elements change
                // snapping.
                snapValues = value;
            }
        }

        protected override void ScaleControl(System.Drawing.SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified);
            // The slider's left edge depends on the number box's right edge, so layout is redone
            // after the children are scaled.
            UpdateLayout();
        }

        /// <summary>
        /// Gets or sets the width of the numeric up down.
        /// </summary>
        /// <value>The width of the numeric up down.</value>
        public int NumericUpDownWidth
        {
            get
            {
                return numericControl.Width;
            }
            set
            {
                numericControl.Width = value;
                // Moves and resizes the slider to fill the space freed or taken by the new box
                // width.
                UpdateLayout();
            }
        }

        /// <summary>
        /// The amount to increment or decrement the numeric up down and track bar when the up or down buttons are selected.
        /// </summary>
        public decimal Increment
        {
            get
            {
                return numericControl.Increment;
            }
            set
            {
                numericControl.Increment = value;
                trackBar.Increment = value;
            }
        }

        /// <summary>
        /// The maximum allowable value for both the numeric up down and the track bar control.
        /// </summary>
        public decimal Maximum
        {
            get
            {
                return numericControl.Maximum;
            }
            // The slider maximum is only lowered, never raised, so the slider range stays inside
            // the box range; with a slider of 0 to 100, Maximum = 1000 leaves the slider at 100,
            // while Maximum = 50 cuts it to 50.
            set
            {
                numericControl.Maximum = value;
                if (trackBar.Maximum > value)
                    trackBar.Maximum = value;
            }
        }

        /// <summary>
        /// The minimum allowable value for both the numeric up down and the track bar control.
        /// </summary>
        public decimal Minimum
        {
            get
            {
                return numericControl.Minimum;
            }
            // Mirrors Maximum: the slider minimum is only raised, never lowered.
            set
            {
                numericControl.Minimum = value;
                if (trackBar.Minimum < value)
                    trackBar.Minimum = value;
            }
        }

        public decimal SliderMaximum
        {
            get
            {
                return trackBar.Maximum;
            }
            // Widens the box maximum when it is smaller, so the box can always hold any slider
            // value; setting Maximum later can pull this back down again.
            set
            {
                trackBar.Maximum = value;
                if (numericControl.Maximum < value)
                    numericControl.Maximum = value;
            }
        }

        public decimal SliderMinimum
        {
            get
            {
                return trackBar.Minimum;
            }
            // Mirrors SliderMaximum for the lower bound.
            set
            {
                trackBar.Minimum = value;
                if (numericControl.Minimum > value)
                    numericControl.Minimum = value;
            }
        }

        public decimal SliderTickFrequency
        {
            get
            {
                return trackBar.TickFrequency;
            }
            set
            {
                trackBar.TickFrequency = value;
            }
        }

        /// <summary>
        /// The value for both the numeric up down and the track bar.
        /// </summary>
        public decimal Value
        {
            get
            {
                return numericControl.Value;
            }
            // Goes through SetValue, so ValueChanged is raised on every set, even if the value is
            // the same.
            set
            {
                SetValue(value);
            }
        }

        public bool RollOver
        {
            get
            {
                return numericControl.RollOver;
            }
            set
            {
                numericControl.RollOver = value;
            }
        }

        public bool MouseDrag
        {
            get
            {
                return mouseDrag;
            }
            // Start and finish events fire only on a change of state, so a second true from the
            // other child adds no extra event.
            private set
            {
                // If the value has changed since the previous mouse movement...
                if (mouseDrag != value)
                {
                    mouseDrag = value;
                    
                    // Raise the appropriate start or end event.
                    if (mouseDrag)
                    {
                        if (MouseDragStarted != null)
                            MouseDragStarted(this, EventArgs.Empty);
                    }
                    else if (MouseDragFinished != null)
                        MouseDragFinished(this, EventArgs.Empty);
                }
            }
        }

        #endregion Properties 

        #region Methods (21) 

        #region Event Handlers (9) 

        #region Control Event Handlers (2) 

        /// <summary>
        /// Pushes the box's new value to the slider and to listeners.
        /// </summary>
        private void numericControl_ValueChanged(object sender, EventArgs e)
        {
            SetValue(numericControl.Value);
        }

        #endregion Control Event Handlers 

        #endregion Event Handlers 

        #region Private Helpers (6) 

        /// <summary>
        /// Each call adds one more subscription, so calls must alternate with UnregisterHandlers.
        /// </summary>
        private void RegisterHandlers()
        {
            numericControl.ValueChanged += numericControl_ValueChanged;
            trackBar.ValueChanged += trackBar_ValueChanged;
        }


        /// <summary>
        /// The box takes the value as given; only the slider's copy is clamped. With a slider of 0
        /// to 100, a value of 250 leaves the box at 250 and the slider at 100.
        /// </summary>
        private void SetValue(decimal value)
        {
            // Without this, writing a child would raise its ValueChanged and call back into
            // SetValue again.
            UnregisterHandlers();

            // Set numericControl.
            numericControl.Value = value;
            
            // Capture the value for the track bar to the slider min/max, so it does not throw an exception.
            if (value < SliderMinimum)
                value = SliderMinimum;
            else if (value > SliderMaximum)
                value = SliderMaximum;

            // Set trackbar.
            trackBar.Value = value;

            // Handlers are reattached before ValueChanged is raised, so later user edits are still
            // seen even if a listener sets Value.
            RegisterHandlers();
            if (ValueChanged != null)
                ValueChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Event handler for when the track bar value changes.
        /// </summary>
        private void trackBar_ValueChanged(object sender, EventArgs e)
        {
            // Calculate snap.
            decimal value = trackBar.Value;
            // Compares the slider's value with each snap value by how far apart they are on
            // screen, not by how far apart the numbers are.
            if (snapValues != null)
            {
                // Pixel length of the thumb's travel; a width of 191 with a padding of 26 gives
                // 165.
                int sliderWidth = trackBar.Width - trackBarPadding;
                // Value units per pixel; a range of 0 to 100 over 165 pixels gives about 0.606.
                decimal pixelWidth = (trackBar.Maximum - trackBar.Minimum) / sliderWidth;

                foreach (decimal snapValue in snapValues)
                {
                    // The value difference divided by units per pixel gives the pixel distance; a
                    // value of 48 against a snap of 50 is 2 / 0.606, about 3.3 pixels, under a
                    // threshold of 4, so it snaps to 50.
                    if ((Math.Abs(value - snapValue) / pixelWidth) < snapThreshold)
                    {
                        value = snapValue;
                        break;
                    }
                }
            }
            // Writes the snapped value back, so the slider thumb jumps to the snap point and the
            // box shows it.
            SetValue(value);
        }

        /// <summary>
        /// Moves the track bar to be adjacent to the numeric control, filling the space to the left.
        /// </summary>
        private void UpdateLayout()
        {
            // The slider starts after the box's right edge plus both facing margins; a box ending
            // at 45 with a right margin of 3 puts it at 48.
            trackBar.Left = numericControl.Right + numericControl.Margin.Right + trackBar.Margin.Left;
            // The slider takes the remaining width; in a control 239 wide, starting at 48 with no
            // right margin, it gets 191.
            trackBar.Width = this.Width - (trackBar.Left + trackBar.Margin.Right);
        }


        private void UnregisterHandlers()
        {
            numericControl.ValueChanged -= numericControl_ValueChanged;
            trackBar.ValueChanged -= trackBar_ValueChanged;
        }

        #endregion Private Helpers 

        #region UI Event Handlers (8) 

        private void numericControl_MouseDragStarted(object sender, EventArgs e)
        {
            // A drag in the number box counts as a drag of the whole control.
            MouseDrag = true;
        }

        private void numericControl_MouseDragFinished(object sender, EventArgs e)
        {
            MouseDrag = false;
        }

        private void trackBar_MouseDown(object sender, MouseEventArgs e)
        {
            MouseDrag = true;
        }

        private void trackBar_MouseUp(object sender, MouseEventArgs e)
        {
            MouseDrag = false;
        }

        private void NumericTrackBar_Resize(object sender, EventArgs e)
        {
            UpdateLayout();
        }

        private void NumericTrackBar_Load(object sender, EventArgs e)
        {
            UpdateLayout();
        }

        /// <summary>
        /// Ensures the control updates its layout the first time it is made visible.
        /// </summary>
        private void NumericTrackBar_VisibleChanged(object sender, EventArgs e)
        {
            // Layout runs here once, the first time the control is shown, because it unsubscribes
            // itself.
            if (Visible)
            {
                VisibleChanged -= NumericTrackBar_VisibleChanged;
                UpdateLayout();
            }
        }

        #endregion UI Event Handlers 

        #endregion Methods 

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // The number box was created with this container, so it is disposed along with it.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.numericControl = new NumericControl(this.components);
            this.trackBar = new ModifiedTrackBar();
            ((System.ComponentModel.ISupportInitialize)(this.numericControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).BeginInit();
            this.SuspendLayout();
            // 
            // numericControl
            // 
            this.numericControl.Location = new System.Drawing.Point(0, 3);
            this.numericControl.Name = "numericControl";
            this.numericControl.RollOver = false;
            this.numericControl.Size = new System.Drawing.Size(45, 20);
            this.numericControl.TabIndex = 0;
            this.numericControl.MouseDragStarted += new System.EventHandler(this.numericControl_MouseDragStarted);
            this.numericControl.MouseDragFinished += new System.EventHandler(this.numericControl_MouseDragFinished);
            // 
            // trackBar
            // 
            this.trackBar.DecimalPlaces = 0;
            this.trackBar.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            this.trackBar.Location = new System.Drawing.Point(48, 0);
            this.trackBar.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.trackBar.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.trackBar.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.trackBar.Name = "trackBar";
            this.trackBar.Size = new System.Drawing.Size(191, 45);
            this.trackBar.TabIndex = 0;
            this.trackBar.TickFrequency = new decimal(new int[] { 10, 0, 0, 0 });
            this.trackBar.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.trackBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trackBar_MouseDown);
            this.trackBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBar_MouseUp);
            // 
            // NumericTrackBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.numericControl);
            this.Controls.Add(this.trackBar);
            this.Name = "NumericTrackBar";
            this.Size = new System.Drawing.Size(239, 28);
            this.Load += new System.EventHandler(this.NumericTrackBar_Load);
            this.VisibleChanged += new System.EventHandler(this.NumericTrackBar_VisibleChanged);
            this.Resize += new System.EventHandler(this.NumericTrackBar_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.numericControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
