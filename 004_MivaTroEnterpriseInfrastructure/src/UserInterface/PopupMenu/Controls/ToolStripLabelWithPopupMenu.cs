/*
 * A ToolStripLabel that opens a popup menu when pressed. It hands the menu to a
 * ToolStripPopupMenuContainer, which hooks its MouseDown and shows the menu below the item or
 * below the whole tool strip. The container's MenuShowing and MenuClosing events are forwarded to
 * the overridable, empty OnMenuShowing and OnMenuClosing hooks. The menu properties pass through
 * to the container.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.PopupMenu.Controls
{
    public class ToolStripLabelWithPopupMenu : ToolStripLabel, IPopupMenuContainer
    {
        #region Private Fields

        private readonly ToolStripPopupMenuContainer container;

        /// <summary>
        /// Copy of the value last given to the container; the AlignWithToolStrip getter reads it
        /// back.
        /// </summary>
        private bool alignWithToolStrip;

        #endregion

        #region Constructors

        public ToolStripLabelWithPopupMenu()
        {
            container = new ToolStripPopupMenuContainer(this);
            container.MenuShowing += (sender, e) => OnMenuShowing();
            container.MenuClosing += (sender, e) => OnMenuClosing();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// True drops the menu from the tool strip's client rectangle instead of from this item's
        /// bounds; it is read at each show, so a change applies to the next opening.
        /// </summary>
        [Browsable(true)]
        [Localizable(true)]
        public bool AlignWithToolStrip
        {
            get
            {
                return alignWithToolStrip;
            }
            set
            {
                alignWithToolStrip = value;
                container.AlignWithToolStrip = value;
            }
        }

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

        [Browsable(true)]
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
