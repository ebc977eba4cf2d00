/*
 * A NumericUpDown with its own mouse-wheel stepping: the step is Increment scaled by the wheel
 * delta, made ten times larger with Shift and ten times smaller with Control. The result is
 * clamped to Minimum and Maximum before Value is set. Its first child is exposed as UpDownButtons,
 * and Invalidate and Refresh act only on its second child.
 */
namespace MivaTro.Enterprise.Infrastructure.UserInterface
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class ModifiedNumericUpDown : NumericUpDown
    {
        #region Private Constant Fields

        private const int WheelDelta = 120;

        #endregion Private Constant Fields

        #region Protected Fields

        /// <summary>
        /// Assigned only by the parameterless constructor, after the chained call returns, so an
        /// instance built with a container keeps it null.
        /// </summary>
        protected Control upDownButtons;

        #endregion Protected Fields

        #region Private Fields

        private IContainer components;

        #endregion Private Fields

        #region Public Constructors

        public ModifiedNumericUpDown()
            : this(null)
        {
            upDownButtons = Controls[0];
        }

        public ModifiedNumericUpDown(IContainer container)
        {
            if (container != null)
                container.Add(this);

            InitializeComponent();
        }

        #endregion Public Constructors

        #region Public Properties

        public Control UpDownButtons
        {
            get { return upDownButtons; }
        }

        #endregion Public Properties

        #region Protected Methods

        /// <summary>
        /// Worked examples: with DecimalPlaces 0, Increment 1 and Delta -240, the step is
        /// Ceiling(240 / 120) * -1 = -2, or -20 with Shift. With DecimalPlaces 2, Increment 0.05
        /// and Delta 120, the step is 0.05. With Control and Increment 1, the rounded step of 1
        /// becomes 0.1.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (e.Delta != 0)
            {
                decimal scrollIncrement;

                // Wheel scroll amount is relative to current decimal place shown
                if (DecimalPlaces == 0)
                {
                    decimal wheelDeltas = Math.Abs(e.Delta);
                    decimal deltaMultiplier = wheelDeltas / e.Delta;

                    // Ceiling works on the positive magnitude, so a partial notch such as Delta 60
                    // with Increment 1 still moves one whole step; the sign is applied afterwards.
                    scrollIncrement = (int)Math.Ceiling(Increment * wheelDeltas / WheelDelta) * deltaMultiplier;
                }
                else
                    scrollIncrement = Increment * e.Delta / WheelDelta;

                // Shift scrolls in steps ten times larger
                if ((ModifierKeys & Keys.Shift) != 0)
                    scrollIncrement *= 10;

                // Round when incrementing by 1
                if (Increment == decimal.One)
                    scrollIncrement = Math.Round(scrollIncrement);

                // Control scrolls in steps ten times smaller
                if ((ModifierKeys & Keys.Control) != 0)
                    scrollIncrement /= 10;

                // Assign new value
                decimal newValue = Value + scrollIncrement;

                // Check value falls in valid range
                if (newValue > Maximum)
                    newValue = Maximum;
                else if (newValue < Minimum)
                    newValue = Minimum;

                // Clamping first matters because the NumericUpDown Value setter throws for values
                // outside Minimum and Maximum.
                Value = newValue;
            }
        }

        #endregion Protected Methods

        #region Public Methods

        /// <summary>
        /// Declared without override, so it hides Control.Invalidate; a call made through a Control
        /// reference reaches the base method instead.
        /// </summary>
        public void Invalidate()
        {
            Controls[1].Invalidate();
        }

        public void Refresh()
        {
            Controls[1].Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        #endregion Public Methods

        #region Private Methods

        private void InitializeComponent()
        {
            components = new Container();
        }

        #endregion Private Methods
    }
}
