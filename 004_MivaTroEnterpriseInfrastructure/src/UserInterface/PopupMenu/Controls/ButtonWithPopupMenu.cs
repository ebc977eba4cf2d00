/*
 * A WinForms Button that opens a popup menu when pressed, and hands all menu work to a
 * ControlPopupMenuContainer built around itself. The container's MenuShowing and MenuClosing
 * events are forwarded to the overridable OnMenuShowing and OnMenuClosing hooks. The three menu
 * properties only pass through to the container, so the button holds no menu state of its own.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.PopupMenu.Controls
{
    public class ButtonWithPopupMenu : Button, IPopupMenuContainer
    {
        #region Private Fields

        private readonly ControlPopupMenuContainer container;

        #endregion

        #region Constructors

        public ButtonWithPopupMenu()
        {
            // Passing this lets the container switch the button's cursor to a hand and subscribe
            // to its MouseDown, which toggles the menu for any mouse button.
            container = new ControlPopupMenuContainer(this);
            container.MenuShowing += (sender, e) => OnMenuShowing();
            container.MenuClosing += (sender, e) => OnMenuClosing();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Hidden from the designer and not serialized; assigning it rebuilds the container's menu
        /// around the given control.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Control Control
        {
            get
            {
                return container.Control;
            }
            set
            {
                container.Control = value;
            }
        }

        [ Browsable(true)]
        [Localizable(true)]
        public LeftRightAlignment MenuAlignment
        {
            get
            {
                return container.MenuAlignment;
            }
            set
            {
                container.MenuAlignment = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PopupMenuControlBase PopupMenuControlBase
        {
            get
            {
                return container.PopupMenuControlBase;
            }
            set
            {
                container.PopupMenuControlBase = value;
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Called when the <see cref="PopupMenuContainer.MenuClosing"/> event is raised.
        /// </summary>
        protected virtual void OnMenuClosing()
        {
        }

        /// <summary>
        /// Called when the <see cref="PopupMenuContainer.MenuShowing"/> event is raised.
        /// </summary>
        protected virtual void OnMenuShowing()
        {
        }

        #endregion
    }
}
