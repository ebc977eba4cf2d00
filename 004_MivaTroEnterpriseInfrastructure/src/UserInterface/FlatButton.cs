/*
 * A label painted as a flat toolbar button. It tracks hover, press and checked states from its own
 * mouse events, and it can open an attached drop-down menu below or above itself. With
 * AutoSizeImage on and an image set, its size is recomputed from the image, text, spacing and
 * padding whenever the text or padding changes. OnPaint draws the button frame for the current
 * states, and DrawContent then places the image followed by the text, either from the left padding
 * or centred as a group.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using MivaTro.Enterprise.Infrastructure.Drawing;

namespace MivaTro.Enterprise.Infrastructure.UserInterface
{
	public partial class FlatButton : Label
	{
		public FlatButton()
		{
			InitializeComponent();
			AutoSizeImage = true;
			imageTextSpacing = GraphicsExtensions.MultiplyDpi(2);
		}

        protected bool Pressed
        {
            get
            {
                // An open drop-down keeps the button drawn as pressed after the mouse is released.
                if (dropDownMenu != null && dropDownMenu.Visible)
                    return true;
                return pressed;
            }
        }

		private bool autoSizeImage;
		public bool AutoSizeImage
		{
			get
			{
				return autoSizeImage;
			}
			set
			{
				autoSizeImage = value;
				UpdateAutoSize();
			}
		}

		private void UpdateAutoSize()
		{
			// Calls SetBoundsCore with the current bounds so that its size calculation runs.
			if (autoSizeImage)
				SetBoundsCore(Left, Top, Width, Height, BoundsSpecified.All);
		}

		private bool hot;
		private bool pressed;
        private bool _checked;

		protected override void OnPaddingChanged(EventArgs e)
		{
			base.OnPaddingChanged(e);
			UpdateAutoSize();
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			UpdateAutoSize();
		}

        private ToolStripDropDown dropDownMenu;
		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public ToolStripDropDown DropDownMenu
        {
            get
            {
                return dropDownMenu;
            }
            set
            {
                // The old menu is unhooked so that it no longer repaints this button or updates
                // the close time.
                if (dropDownMenu != null)
                    dropDownMenu.Closed -= dropDownMenu_Closed;
                dropDownMenu = value;
                if (dropDownMenu != null)
                    dropDownMenu.Closed += dropDownMenu_Closed;
            }
        }

		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool Checked
        {
            get
            {
                return _checked;
            }
            set
            {
                // Setting the same value neither repaints nor raises CheckedChanged.
                if (_checked != value)
                {
                    _checked = value;
                    Invalidate();
                    if (CheckedChanged != null)
                        CheckedChanged(this, EventArgs.Empty);
                }
            }
        }

		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool CheckOnClick { get; set; }

		public event EventHandler CheckedChanged;

        public string ToolTipText
        {
            get
            {
                return toolTip.GetToolTip(this);
            }
            set
            {
                toolTip.SetToolTip(this, value);
            }
        }

		/// <summary>
		/// MinValue means the menu has never closed, so the first press always opens it.
		/// </summary>
		DateTime dropDownClosed = DateTime.MinValue;

		private void FlatButton_MouseEnter(object sender, EventArgs e)
		{
			hot = true;
			Invalidate();
		}

        private void FlatButton_MouseDown(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                pressed = true;
                if (dropDownMenu != null)
                {
                    // A press within 10 ms of the menu closing is ignored, so the click that
                    // closed the menu does not reopen it straight away.
                    if (dropDownClosed > DateTime.Now - TimeSpan.FromMilliseconds(10))
                        return;

                    var showPoint = new Point(0, Height);
                    var direction = ToolStripDropDownDirection.Right;

                    Point fromPoint = PointToScreen(showPoint);
                    Screen screen = Screen.FromPoint(fromPoint);
                    // A menu that would pass the screen's right edge opens leftwards from the
                    // button's right edge. One that would pass the bottom moves up by its own
                    // height plus the button height: a 30-pixel button at screen y 1000 with a
                    // 100-pixel menu on a 1080-pixel screen gives showPoint.Y = 30 - 130 = -100.
                    if (fromPoint.X + dropDownMenu.Width - screen.Bounds.X > screen.Bounds.Width)
                    {
                        showPoint.X = Width;
                        direction = ToolStripDropDownDirection.Left;
                    }
                    if (fromPoint.Y + dropDownMenu.Height - screen.Bounds.Y > screen.Bounds.Height)
                    {
                        showPoint.Y -= dropDownMenu.Height + Height;
                    }
                    dropDownMenu.Show(this, showPoint, direction);
                }
				Invalidate();
            }
        }

		private void FlatButton_MouseUp(object sender, MouseEventArgs e)
		{
			// Only a left-button press on this button counts. Leaving the button clears pressed,
			// so a release outside the button does not toggle Checked.
			if (pressed)
			{
                pressed = false;
				if (CheckOnClick)
					Checked = !Checked;
                Invalidate();
			}
		}

		private void FlatButton_MouseLeave(object sender, EventArgs e)
		{
			hot = false;
			pressed = false;
			Invalidate();
		}

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            // Example with a 16-pixel image, text measuring 40 by 15, the designer padding of
            // 0,3,0,3 and a spacing of 2: width is 16+40+0+2 = 58 and height is max(15,16)+6 = 22.
            // Empty text adds no spacing.
            if (AutoSizeImage && Image != null)
            {
                var textSize = TextRenderer.MeasureText(Text, Font);
                width = Image.Width + textSize.Width + Padding.Horizontal;
                if (Text != "")
                    width += imageTextSpacing;
                height = Math.Max(textSize.Height, Image.Height);
                height += Padding.Vertical;
            }
            base.SetBoundsCore(x, y, width, height, specified);
        }

        int imageTextSpacing;

		protected virtual void DrawContent(PaintEventArgs e)
		{
			Rectangle r = this.ClientRectangle;
			// The pressed state shifts the content one pixel to the right.
			if (Pressed)
				r.X++;
			Size textSize = TextRenderer.MeasureText(Text, Font);
			int textWidth = textSize.Width;
			double startX = Padding.Left;
            if (TextAlign == ContentAlignment.MiddleCenter)
                startX = this.Width/2.0 - textWidth/2.0;
			int drawX = (int)Math.Round(startX);
			if (Image != null)
			{
				textWidth += Image.Width;
                if (Text != "")
                    textWidth += imageTextSpacing;
                // Moving left by half the image and half the spacing centres the image and text as
                // one group.
                if (TextAlign == ContentAlignment.MiddleCenter)
                {
                    startX -= Image.Width/2.0;
                    if (Text != "")
                        startX -= imageTextSpacing/2.0;
                }
				drawX = (int)Math.Round(startX);
                if (Enabled)
				    e.Graphics.DrawImage(Image, r, ref drawX);
                else
                    e.Graphics.DrawImage(Image, r, ref drawX, 0.5);
				// The spacing is added to drawX after the image call, which takes drawX by
				// reference.
				drawX += imageTextSpacing;
			}

            Color color = ForeColor;
            if (!Enabled)
                color = SystemColors.AppWorkspace;

			e.Graphics.DrawText(Text, Font, r, drawX, color, Color.Transparent);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.DrawToolBarButton(ClientRectangle, Enabled, hot, Pressed, _checked);
			DrawContent(e);
		}

        void dropDownMenu_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            Invalidate();
            // FlatButton_MouseDown compares against this time.
            dropDownClosed = DateTime.Now;
        }
    }
}
