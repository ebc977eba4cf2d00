/*
 * Adapts PopupMenuContainer to a ToolStripItem: the item's MouseDown feeds the shared open and
 * close logic, and the menu opens below the item or its whole tool strip according to
 * AlignWithToolStrip.
 */
using System.Windows.Forms;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.PopupMenu.Controls
{
    public class ToolStripPopupMenuContainer : PopupMenuContainer
    {
        #region Private Fields

        private readonly ToolStripItem parent;

        #endregion

        #region Constructors

        public ToolStripPopupMenuContainer(ToolStripItem parent)
        {
            this.parent = parent;
            parent.MouseDown += OnParentMouseDown;
        }

        #endregion

        #region Public Properties

        public bool AlignWithToolStrip { get; set; }

        #endregion

        #region Protected Properties

        protected override Control Parent
        {
            get
            {
                // The search for an enclosing popup starts from the tool strip that currently
                // holds the item.
                return parent.GetCurrentParent();
            }
        }

        #endregion

        #region Protected Methods

        protected override void ShowMenu()
        {
            base.ShowMenu();
            // The base call raises MenuShowing before the menu is shown.
            Menu.Show(parent, AlignWithToolStrip);
        }

        #endregion
    }
}
