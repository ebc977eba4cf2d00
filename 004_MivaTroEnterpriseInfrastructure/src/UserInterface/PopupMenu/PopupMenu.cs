/*
 * A ToolStripDropDown whose single item hosts one PopupMenuControlBase as its content, wrapping
 * any other control in one first. Callers show it below a control or tool strip item, anchored at
 * the left or right edge. Opening focuses the content, and the menu fades in when Windows menu
 * fading is on. PopupMenuContainer reads PreventClose to keep the menu open, and the menu's
 * lifetime is tied to its content, so disposing either one disposes the other.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.PopupMenu
{
    public class PopupMenu : ToolStripDropDown
    {
        #region Private Fields

        private const int FrameDuration = 20;
        private const int Frames = 5;
        private const int TotalDuration = 100;
        private PopupMenuControlBase childControl;

        /// <summary>
        /// Toolstrip host for the menu control.
        /// </summary>
        private ToolStripControlHost host;

        private IContainer components;
        private bool fade = true;

        #endregion

        #region Public Constructors

        public PopupMenu(Control control)
        {
            InitializeComponent();

            // The wrapper takes the control's current size, and control_Resize keeps it matching
            // afterwards.
            var container = new PopupMenuControlBase
                                {
                                    Size = control.Size
                                };
            control.Resize += control_Resize;
            container.Controls.Add(control);
            control.Location = Point.Empty;

            childControl = container;

            InitMenu();
        }

        public PopupMenu(IContainer container, Control control)
            : this(control)
        {
            // Get an IContainer to manage designer-added components
            container.Add(this);
        }

        public PopupMenu(PopupMenuControlBase control)
        {
            InitializeComponent();
            childControl = control;
            InitMenu();
        }

        #endregion

        #region Internal Constructors

        /// <summary>
        /// Create a new instance of <see cref="PopupMenu"/>.
        /// </summary>
        internal PopupMenu()
        {
            InitializeComponent();
            childControl = new PopupMenuControlBase();
            InitMenu();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// PopupMenuContainer's Closing handler cancels every close while this is true.
        /// </summary>
        public bool PreventClose { get; set; }

        #endregion

        #region Internal Properties

        /// <summary>
        /// Gets or sets the menu alignment.
        /// </summary>
        internal LeftRightAlignment Alignment { get; set; }

        #endregion

        #region Public Methods

        public void Show(Control control)
        {
            Show(control, control.ClientRectangle);
        }

        public void Show(ToolStripItem item, bool alignWithToolStrip)
        {
            ToolStrip toolStrip = item.GetCurrentParent();
            // Item bounds are relative to the tool strip, so both rectangles are measured in the
            // tool strip's coordinates; the item must be on a tool strip.
            Show(toolStrip, alignWithToolStrip ? toolStrip.ClientRectangle : item.Bounds);
        }

        #endregion

        #region Protected Methods

        protected override void OnOpened(EventArgs e)
        {
            // Focus goes to the content so that its ProcessDialogKey receives Escape and Alt+F4
            // and can close the menu.
            childControl.Focus();
            base.OnOpened(e);
        }

        /// <summary>
        /// Raises the <see cref="ToolStripDropDown.Opening"/> event.
        /// </summary>
        /// <param name="e">
        /// A <see cref="CancelEventArgs"/> that contains the event data.
        /// </param>
        protected override void OnOpening(CancelEventArgs e)
        {
            if (childControl.IsDisposed || childControl.Disposing)
            {
                e.Cancel = true;
                return;
            }
            base.OnOpening(e);
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // A key with Alt held is reported as unhandled without reaching the
            // ToolStripDropDown's own dialog-key handling.
            if ((keyData & Keys.Alt) == Keys.Alt)
            {
                return false;
            }
            return base.ProcessDialogKey(keyData);
        }

        protected override void SetVisibleCore(bool visible)
        {
            double opacity = Opacity;
            if (visible && fade)
            {
                Opacity = 0;
            }
            base.SetVisibleCore(visible);
            if (!visible || !fade)
            {
                return;
            }
            // With opacity 1.0 the steps are 0.2 at once, then 0.4, 0.6, 0.8 and 1.0 with a 20 ms
            // sleep before each, blocking the UI thread for about 80 ms.
            for (int i = 1; i <= Frames; i++)
            {
                if (i > 1)
                {
                    Thread.Sleep(FrameDuration);
                }
                Opacity = opacity * i / Frames;
            }
            Opacity = opacity;
        }

        #endregion

        #region Private Methods

        private void InitMenu()
        {
            // Lets the content close this menu from the keyboard, and lets PopupMenuContainer find
            // the menu that encloses a nested trigger.
            childControl.ParentMenu = this;
            fade = SystemInformation.IsMenuAnimationEnabled && SystemInformation.IsMenuFadeEnabled;
            host = new ToolStripControlHost(childControl)
                   {
                       AutoSize = false
                   };
            // Zero padding and margins on the dropdown and the host make the menu exactly the size
            // of its content.
            Padding = Margin = host.Padding = host.Margin = Padding.Empty;
            childControl.Location = Point.Empty;
            Items.Add(host);
            // Disposing the content disposes the menu; the field is cleared first so that Dispose
            // does not dispose the content again.
            childControl.Disposed += (a, b) =>
                                     {
                                         childControl = null;
                                         Dispose(true);
                                     };
        }

        private void Show(Control control, Rectangle bounds)
        {
            // The point is the bottom-left corner of bounds in the control's client coordinates;
            // for bounds (0, 0, 80, 23) that is (0, 23).
            var location = control.PointToScreen(new Point(bounds.X, bounds.Top + bounds.Height));
            location = control.PointToClient(location);
            // Left opens rightward from (0, 23); otherwise the menu's top-right corner sits at
            // (80, 23) and it opens leftward, so the right edges line up.
            if (Alignment == LeftRightAlignment.Left)
            {
                Show(control, location, ToolStripDropDownDirection.BelowRight);
            }
            else
            {
                Show(control, new Point(location.X + bounds.Width, location.Y), ToolStripDropDownDirection.BelowLeft);
            }
        }

        private void control_Resize(object sender, EventArgs e)
        {
            var control = sender as Control;
            childControl.Size = control.Size;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                if (childControl != null)
                {
                    // Clearing the field first means that when the content's Disposed handler
                    // calls back into Dispose(true), it finds no content and does not dispose it
                    // twice.
                    var c = childControl;
                    childControl = null;
                    c.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }

        #endregion
    }
}
