/*
 * Shared engine behind the button, label and tool strip triggers. It owns the PopupMenu, opens it
 * from the trigger's MouseDown through Show and the overridable ShowMenu, and handles the menu's
 * Closing event. The opening flag and a one-shot 50 ms timer turn a press on the trigger while the
 * menu is up into a close rather than a reopen. When the trigger sits inside another popup's
 * content, that outer menu is pinned open while the nested one shows, then closed or re-shown when
 * it closes. Subclasses supply Parent and the actual Menu.Show call.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.PopupMenu.Controls
{
    /// <summary>
    /// Known limitation: If menu was folded by click on parent (MouseDown) and then maximized,
    /// it will be folded again.
    /// </summary>
    public abstract class PopupMenuContainer : IPopupMenuContainer
    {
        #region Private Fields

        /// <summary>
        /// One-shot 50 ms timer started when the menu closes; when it elapses it clears the flags,
        /// so the next press opens the menu again.
        /// </summary>
        private readonly System.Timers.Timer timer;

        protected PopupMenu Menu;

        private bool closing;
        private Control control;
        private LeftRightAlignment menuAlignment;
        /// <summary>
        /// Set when a press opens the menu, and kept true until the timer fires after the menu
        /// closes; a press while it is true closes instead of opening.
        /// </summary>
        private bool opening;
        private PopupMenuControlBase popupMenuControlBase;

        #endregion

        #region Protected Constructors

        protected PopupMenuContainer()
        {
            timer = new System.Timers.Timer
                    {
                        AutoReset = false,
                        Interval = 50
                    };
            timer.Elapsed += OnTimerElapsed;
            SetMenu(new PopupMenu());
        }

        #endregion

        #region Public Events

        public event EventHandler MenuClosing;

        public event EventHandler MenuShowing;

        #endregion

        #region Public Properties

        public Control Control
        {
            get
            {
                return control ?? popupMenuControlBase;
            }
            set
            {
                if (value is PopupMenuControlBase)
                {
                    PopupMenuControlBase = value as PopupMenuControlBase;
                    return;
                }
                control = value;
                // Docking to fill makes the wrapped control follow the wrapper's size; a null
                // value throws NullReferenceException here.
                control.Dock = DockStyle.Fill;
                var container = new PopupMenuControlBase
                                {
                                    Size = control.Size
                                };
                container.Controls.Add(control);
                PopupMenuControlBase = container;
            }
        }

        public LeftRightAlignment MenuAlignment
        {
            get
            {
                return menuAlignment;
            }
            set
            {
                menuAlignment = value;
                if (Menu != null)
                {
                    Menu.Alignment = menuAlignment;
                }
            }
        }

        public PopupMenuControlBase PopupMenuControlBase
        {
            get
            {
                return popupMenuControlBase;
            }
            set
            {
                popupMenuControlBase = value;
                // Each assignment builds a new PopupMenu around the content and swaps it in
                // through SetMenu; the new menu sets the content's ParentMenu to itself.
                SetMenu(new PopupMenu(popupMenuControlBase));
            }
        }

        #endregion

        #region Private Properties

        /// <summary>
        /// It returns the parent menu if it exists.
        /// </summary>
        private PopupMenu ParentMenu
        {
            get
            {
                // Looks for the nearest PopupMenuControlBase above Parent; its ParentMenu is the
                // popup holding this trigger, or null for a top-level trigger. Parent must not be
                // null.
                Control parent = GetParent(Parent);
                return parent is PopupMenuControlBase
                           ? (parent as PopupMenuControlBase).ParentMenu
                           : null;
            }
        }

        #endregion

        #region Protected Properties

        protected abstract Control Parent { get; }

        #endregion

        #region Protected Methods

        protected void OnParentMouseDown(object sender, MouseEventArgs e)
        {
            // Opening still true means the menu is up or closed under 50 ms ago, as when this very
            // press dismissed it; closing and resetting here makes the press a toggle.
            if (opening)
            {
                Menu.Close();
                closing = opening = false;
                return;
            }
            if (closing)
            {
                closing = false;
                return;
            }
            opening = true;
            Show();
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "As the protected method.")]
        protected virtual void ShowMenu()
        {
            RaiseMenuShowing();
        }

        #endregion

        #region Private Methods

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        private static Control GetParent(Control parent)
        {
            // Example: for a button in a panel inside a PopupMenuControlBase, button.Parent is the
            // panel, so it recurses once and returns the PopupMenuControlBase.
            return parent.Parent == null || parent.Parent is PopupMenuControlBase
                       ? parent.Parent
                       : GetParent(parent.Parent);
        }

        private void OnMenuClosing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            // While a nested menu has pinned this one, its close is cancelled.
            if (Menu.PreventClose)
            {
                e.Cancel = true;
                return;
            }

            if (ParentMenu != null)
            {
                ParentMenu.PreventClose = false;
                var controlBounds = new Rectangle(Cursor.Position, new Size(1, 1));
                // A 1×1 rectangle at the screen cursor tests whether the pointer is over the outer
                // menu: outside closes it, and its own handler repeats this one level up.
                if (!controlBounds.IntersectsWith(ParentMenu.Bounds))
                {
                    ParentMenu.Close();
                }
                else
                {
                    ParentMenu.Show();
                }
            }
            RaiseMenuClosing();
            timer.Start();
        }

        private void OnTimerElapsed(object sender, ElapsedEventArgs e)
        {
            opening = false;
            closing = false;
        }

        private void RaiseMenuClosing()
        {
            var handler = MenuClosing;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void RaiseMenuShowing()
        {
            var handler = MenuShowing;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void SetMenu(PopupMenu popupMenu)
        {
            if (Menu != null)
            {
                Menu.Closing -= OnMenuClosing;
            }
            Menu = popupMenu;
            // Elapsed is marshalled onto the menu's UI thread, so the flags are reset on the same
            // thread that reads them in OnParentMouseDown.
            timer.SynchronizingObject = Menu;
            Menu.Alignment = MenuAlignment;
            Menu.Closing += OnMenuClosing;
        }

        private void Show()
        {
            if (ParentMenu != null)
            {
                // The outer menu's container cancels its Closing while PreventClose is set, so
                // opening this nested menu does not dismiss it.
                ParentMenu.PreventClose = true;
            }

            ShowMenu();
        }

        #endregion
    }
}
