/*
 * A user control that keeps a ModifiedNumericUpDown, docked left, and a ModifiedTrackBar, filling
 * the rest, showing the same value. A change in either child, or a write to Value, goes through
 * SetValue. SetValue detaches both change handlers, clamps to the slider range and then to the
 * number box range, writes both children, reattaches the handlers and raises ValueChanged. The two
 * children keep separate ranges, while DecimalPlaces and Increment are written to both.
 */
namespace MivaTro.Enterprise.Infrastructure.UserInterface
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;

	[Designer(typeof(ControlDesigner))]
	public class NumericUpDownWithSliderControl : UserControl
	{
		#region Private Fields

		private IContainer components;
		private Panel numericUpDownPanel;
		private Panel sliderPanel;
		private ModifiedNumericUpDown modifiedNumericUpDown;
		private ModifiedTrackBar trackBar;

		private int emptySpace;

		#endregion Private Fields

		#region Public Constructors

		public NumericUpDownWithSliderControl()
		{
			// Handlers are attached after InitializeComponent, so the designer's initial values
			// reach the children without running SetValue.
			InitializeComponent();
			RegisterHandlers();
		}

		#endregion Public Constructors

		#region Public Events

		public event EventHandler<ValueChangedEventArgs> ValueChanged;

		#endregion Public Events

		#region Public Properties

		public int DecimalPlaces
		{
			get
			{
				return modifiedNumericUpDown.DecimalPlaces;
			}
			set
			{
				modifiedNumericUpDown.DecimalPlaces = value;
				trackBar.DecimalPlaces = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int EmptySpace
		{
			get
			{
				return emptySpace;
			}
			set
			{
			}
		}

		#endregion Public Properties

		#region Protected Methods

		/// <summary>
		/// Scales the left panel's width by the horizontal factor and fits the number box to it: a
		/// width of 45 at factor 1.25 gives Math.Round(56.25) = 56.
		/// </summary>
		protected override void ScaleControl(System.Drawing.SizeF factor, BoundsSpecified specified)
		{
			base.ScaleControl(factor, specified);
			numericUpDownPanel.Width = (int)Math.Round(numericUpDownPanel.Width * factor.Width);
			modifiedNumericUpDown.Width = numericUpDownPanel.Width;
		}

		#endregion Protected Methods

		#region Public Methods

		public int NumericUpDownWidth
		{
			get
			{
				return numericUpDownPanel.Width;
			}
			set
			{
				numericUpDownPanel.Width = value;
			}
		}

		public decimal Increment
		{
			get
			{
				return modifiedNumericUpDown.Increment;
			}
			set
			{
				modifiedNumericUpDown.Increment = value;
				trackBar.Increment = value;
			}
		}

		/// <summary>
		/// Sets the number box range only; the slider range is set separately through SliderMinimum
		/// and SliderMaximum.
		/// </summary>
		public decimal Maximum
		{
			get
			{
				return modifiedNumericUpDown.Maximum;
			}
			set
			{
				modifiedNumericUpDown.Maximum = value;
			}
		}

		public decimal Minimum
		{
			get
			{
				return modifiedNumericUpDown.Minimum;
			}
			set
			{
				modifiedNumericUpDown.Minimum = value;
			}
		}

		public decimal SliderMaximum
		{
			get
			{
				return trackBar.Maximum;
			}
			set
			{
				trackBar.Maximum = value;
			}
		}

		public decimal SliderMinimum
		{
			get
			{
				return trackBar.Minimum;
			}
			set
			{
				trackBar.Minimum = value;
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

		public decimal Value
		{
			get
			{
				return modifiedNumericUpDown.Value;
			}
			set
			{
				SetValue(value);
			}
		}

		public void RaiseValueChanged(ValueChangedEventArgs e)
		{
			// Copying the delegate first means a handler removed between the check and the call
			// cannot cause a null invocation.
			var handler = ValueChanged;
			if (handler != null) handler(this, e);
		}

		#endregion Public Methods

		#region Private Methods

		private void ModifiedNumericUpDownValueChanged(object sender, EventArgs e)
		{
			SetValue(modifiedNumericUpDown.Value);
		}

		private void RegisterHandlers()
		{
			modifiedNumericUpDown.ValueChanged += ModifiedNumericUpDownValueChanged;
			trackBar.ValueChanged += TrackBarValueChanged;
		}

		private void ResizeNumericUpDown()
		{
			int characterLength = DecimalPlaces + EmptySpace + ((int)Maximum).ToString().Length;
			modifiedNumericUpDown.Width = (characterLength * 10) + 10;
		}

		private void SetValue(decimal value)
		{
			// The event carries the value as requested. With a slider range of 0 to 100, a box
			// range of 0 to 50 and a request of 80, both children are set to 50 while the event
			// reports 80.
			decimal requestedValue = value;
			// Without detaching, each child's Value write would raise its ValueChanged and
			// re-enter SetValue.
			UnregisterHandlers();
			if (value < SliderMinimum)
				value = SliderMinimum;
			else if (value > SliderMaximum)
				value = SliderMaximum;
			// The number box likewise throws outside its own bounds.
			if (value < Minimum)
				value = Minimum;
			else if (value > Maximum)
				value = Maximum;
			modifiedNumericUpDown.Value = value;
			trackBar.Value = value;
			RegisterHandlers();
			RaiseValueChanged(new ValueChangedEventArgs(requestedValue));
		}

		private void TrackBarValueChanged(object sender, EventArgs e)
		{
			SetValue(trackBar.Value);
		}

		private void UnregisterHandlers()
		{
			modifiedNumericUpDown.ValueChanged -= ModifiedNumericUpDownValueChanged;
			trackBar.ValueChanged -= TrackBarValueChanged;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.modifiedNumericUpDown = new MivaTro.Enterprise.Infrastructure.UserInterface.ModifiedNumericUpDown(this.components);
			this.trackBar = new MivaTro.Enterprise.Infrastructure.UserInterface.ModifiedTrackBar();
			this.numericUpDownPanel = new System.Windows.Forms.Panel();
			this.sliderPanel = new System.Windows.Forms.Panel();
			this.numericUpDownPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.modifiedNumericUpDown)).BeginInit();
			this.sliderPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBar)).BeginInit();
			this.SuspendLayout();
			// 
			// numericUpDownPanel
			// 
			this.numericUpDownPanel.Controls.Add(this.modifiedNumericUpDown);
			this.numericUpDownPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.numericUpDownPanel.Location = new System.Drawing.Point(0, 0);
			this.numericUpDownPanel.Name = "numericUpDownPanel";
			this.numericUpDownPanel.Size = new System.Drawing.Size(45, 30);
			this.numericUpDownPanel.TabIndex = 1;
			// 
			// modifiedNumericUpDown
			// 
			this.modifiedNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.modifiedNumericUpDown.Location = new System.Drawing.Point(0, 4);
			this.modifiedNumericUpDown.Name = "modifiedNumericUpDown";
			this.modifiedNumericUpDown.Size = new System.Drawing.Size(45, 20);
			this.modifiedNumericUpDown.TabIndex = 0;
			// 
			// sliderPanel
			// 
			this.sliderPanel.Controls.Add(this.trackBar);
			this.sliderPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.sliderPanel.Location = new System.Drawing.Point(45, 0);
			this.sliderPanel.Name = "sliderPanel";
			this.sliderPanel.Size = new System.Drawing.Size(194, 30);
			this.sliderPanel.TabIndex = 2;
			// 
			// trackBar
			// 
			this.trackBar.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.trackBar.DecimalPlaces = 0;
			this.trackBar.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.trackBar.Location = new System.Drawing.Point(1, 0);
			this.trackBar.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.trackBar.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.trackBar.Name = "trackBar";
			this.trackBar.Size = new System.Drawing.Size(193, 45);
			this.trackBar.TabIndex = 0;
			this.trackBar.TickFrequency = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.trackBar.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
			// 
			// NumericUpDownWithSliderControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.sliderPanel);
			this.Controls.Add(this.numericUpDownPanel);
			this.Name = "NumericUpDownWithSliderControl";
			this.Size = new System.Drawing.Size(239, 30);
			this.numericUpDownPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.modifiedNumericUpDown)).EndInit();
			this.sliderPanel.ResumeLayout(false);
			this.sliderPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBar)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion Private Methods
	}

	/// <summary>
	/// Carries the value passed to SetValue before any clamping.
	/// </summary>
	public class ValueChangedEventArgs : EventArgs
	{
		#region Public Constructors

		public ValueChangedEventArgs(decimal value)
		{
			Value = value;
		}

		#endregion Public Constructors

		#region Public Properties

		public decimal Value { get; private set; }

		#endregion Public Properties
	}
}
