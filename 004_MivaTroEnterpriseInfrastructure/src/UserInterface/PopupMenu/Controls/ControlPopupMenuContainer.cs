/*
 * Adapts PopupMenuContainer to a plain Control: it puts a hand cursor on the control, feeds its
 * MouseDown into the shared open and close logic, and drops the menu just below the control's
 * client area.
 */
using System.Windows.Forms;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.PopupMenu.Controls
{
    public class ControlPopupMenuContainer : PopupMenuContainer
    {
        #region Private Fields

        private readonly Control parent;

        #endregion

        #region Constructors

        public ControlPopupMenuContainer(Control parent)
        {
            this.parent = parent;
            parent.Cursor = Cursors.Hand;
            parent.MouseDown += OnParentMouseDown;
        }

        #endregion

        #region Protected Properties

        protected override Control Parent
        {
            get
            {
                return parent;
            }
        }

        #endregion

        #region Protected Methods

        protected override void ShowMenu()
        {
            // The base call raises MenuShowing before the menu is shown.
            base.ShowMenu();
            Menu.Show(parent);
        }

        #endregion
    }
}
