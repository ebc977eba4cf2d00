using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using MivaTro.Enterprise.Infrastructure.Drawing;

namespace MivaTro.Enterprise.Infrastructure.UserInterface
{
    /// <summary>
    /// AngleCircleControl allows the user to select an angular value by "twirling" an indicator around the perimeter of
    /// a circle.
    /// The circle contains a "dial" indicating the chosen angle. The user selects a new value by dragging the mouse around
    /// the control to indicate the desired angle. Point drag the mouse within this domain will move the angle to the correct
    /// value. Points outside of the domain are ignored.
    /// </summary>
    [DefaultEvent("AngleChanged")]
    public class AngleCircleControl : UserControl
    {
        #region Private Fields

        /// <summary>
        /// Circle pen width when not dragging, and the size of the centre square.
        /// </summary>
        private int circleWidth;
        /// <summary>
        /// Dial line width when not dragging. It is also the offset of the centre square.
        /// </summary>
        private int lineWidth;
        private Pen circlePen;
        private Pen linePen;

        bool mouseOver;
        bool mouseDown;
        double angle;

        private IContainer components;

        #endregion

        #region Public Events (1)

        /// <summary>
        /// AngleChanged is raised whenever the angle changes.
        /// </summary>
        public event System.EventHandler AngleChanged;

        #endregion Public Events

        #region Constructors

        /// <summary>
        /// Double buffering avoids flicker while the dial is redrawn on every mouse move.
        /// </summary>
        public AngleCircleControl()
        {
            InitializeComponent();
            DoubleBuffered = true;
            circleWidth = Drawing.GraphicsExtensions.MultiplyDpi(2);
            lineWidth = Drawing.GraphicsExtensions.MultiplyDpi(1);
            UpdatePens();
        }

        #endregion

        #region Properties (3)

        #region Private 

        private bool MouseOver
        {
            get
            {
                return mouseOver;
            }
            set
            {
                if (mouseOver != value)
                {
                    mouseOver = value;
                    UpdatePens();
                }
            }
        }

        #endregion Private

        #endregion Properties

        #region Public Properties

        /// <summary>
        /// Returns the currently visable bounds of the circle.
        /// </summary>
        public Rectangle CircleBounds
        {
            get
            {
                var bounds = ClientRectangle;
                // The circle is shrunk by 2 on each side, then shifted up-left by 1, so the thick
                // pen stroke stays inside the client area. For a 100 by 100 client, the circle is
                // 96 wide at (1, 1).
                bounds.Inflate(-2, -2);
                bounds.Offset(-1, -1);
                return bounds;
            }
        }

        /// <summary>
        /// Gets/sets the current angle.
        /// </summary>
        public double Angle
        {
            get
            {
                return angle;
            }
            // Adding 360 maps negatives into range, so -90 becomes 270. Values of 360 or more are
            // kept as given. The comparison is exact, so setting the same value raises no event.
            set
            {
                // Constrain value to never be negative.

                // This cannot be done with the modulus operator at it has the wrong behavior for negative inputs.
                while (value < 0) value += 360;
                
                if (angle != value)
                {
                    angle = value;
                    Invalidate();

                    if (AngleChanged != null)
                        AngleChanged(this, System.EventArgs.Empty);
                }
            }
        }

        #endregion

        #region Overrides (1)

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            // Width decides the size, and height is forced to match it, so the circle stays round.
            if (height != width)
                height = width;

            base.SetBoundsCore(x, y, width, height, specified);
        }
        #endregion Overrides

        #region Methods (11) 

        #region Events (4) 

        private void AngleCircleControl_Paint(object sender, PaintEventArgs e)
        {
            var bounds = CircleBounds;
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            e.Graphics.DrawEllipse(circlePen, bounds);

            // These are integer halves: a width of 97 gives 48.
            double width = bounds.Width / 2;
            double height = bounds.Height / 2;
            Point center = bounds.GetCenter();


            // The angle is negated because screen Y grows downward. Zero points right and positive
            // angles turn counter-clockwise, so 90 points up.
            double radians = -angle * System.Math.PI / 180;
            double sin = System.Math.Sin(radians);
            double cos = System.Math.Cos(radians);
            Point location = new Point((int)(width * cos), (int)(height * sin));
            location.Offset(center);
            e.Graphics.DrawLine(linePen, center, location);

            
            // A small square of circleWidth is drawn at the hub, offset by lineWidth.
            bounds.Location = center;
            bounds.Offset(-lineWidth, -lineWidth);
            bounds.Size = new Size(circleWidth, circleWidth);
            e.Graphics.FillRectangle(SystemBrushes.ControlText, bounds);
        }

        private void AngleCircleControl_MouseDown(object sender, MouseEventArgs e)
        {
            // A drag starts only when the press lands inside the circle.
            if (mouseOver)
            {
                mouseDown = true;
                UpdatePens();
                UpdateAngle(e.Location);
            }
        }

        private void AngleCircleControl_MouseMove(object sender, MouseEventArgs e)
        {
            // Because we inflated the bounds, we need to calculate a new offset.
            Point offset = GetCircleLocation(e.Location);

            // Use phytagorean theorem (x^2 + y^2 = z^2) to determine if it's the mouse movement is anywhere around the dial.
            double value = System.Math.Sqrt(System.Math.Pow(offset.X, 2) + System.Math.Pow(offset.Y, 2));
            MouseOver = value < (this.CircleBounds.Width / 2);
            // Once a drag has started, the angle keeps following the pointer even outside the
            // circle, until the button is released.
            if (mouseDown)
                UpdateAngle(e.Location);
        }

        private void AngleCircleControl_MouseUp(object sender, MouseEventArgs e)
        {
            mouseDown = false;
            UpdatePens();
        }

        #endregion Events 

        #region Private Helpers (7) 
               
        /// <summary>
        /// Returns the X and Y location for a putative location from the center of the currently 
        /// visible circle bounds.
        /// </summary>
        private Point GetCircleLocation(Point mouseLocation)
        {
            var bounds = this.CircleBounds;
            Point circleLocation = bounds.GetCenter();
            int x = mouseLocation.X - circleLocation.X;
            // Y is flipped so that up is positive, matching the math convention UpdateAngle relies
            // on.
            int y = circleLocation.Y - mouseLocation.Y;
            return new Point(x, y);
        }
               

        private void UpdatePens()
        {
            if (mouseDown)
            {
                circlePen = new Pen(SystemColors.GrayText, circleWidth);
                linePen = new Pen(SystemColors.GrayText, circleWidth);
            }
            else if (mouseOver)
            {
                circlePen = new Pen(SystemColors.AppWorkspace, circleWidth);
                linePen = new Pen(SystemColors.ControlText, lineWidth);
            }
            else
            {
                circlePen = new Pen(SystemColors.GrayText, circleWidth);
                linePen = new Pen(SystemColors.ControlText, lineWidth);
            }
            Invalidate();
        }

        /// <summary>
        /// Sets the angle from the degree value of the mouse's click location.
        /// </summary>
        private void UpdateAngle(Point location)
        {
            location = GetCircleLocation(location);
            // The exact centre gives no direction, so it leaves the angle unchanged.
            if (location.X == 0 && location.Y == 0)
                return;
            // Tangent(y/x) = Theta
            double valueRadians = System.Math.Atan((double)location.Y / (double)location.X);
            if (double.IsNaN(valueRadians))
                return;
            double value = valueRadians * 180 / System.Math.PI;
            // Since the derivative of Sine and Cosine are between -1 and 1
            // Tangent is asymptotic: every circle requires us to add
            // 180 degress (which is PI in radians) 180 deg on the correct side.
            // BE CAREFUL. Tangent also repeats -180 degress as well...
            if (location.X < 0)
                value += 180;
            Angle = value;
        }

        #endregion Private Helpers 
        
        #endregion Methods 

        #region Component Designer generated code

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
            this.SuspendLayout();
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.AngleCircleControl_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.AngleCircleControl_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.AngleCircleControl_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.AngleCircleControl_MouseUp);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
