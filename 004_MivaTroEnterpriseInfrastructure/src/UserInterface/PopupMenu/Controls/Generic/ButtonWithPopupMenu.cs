/*
 * Typed ButtonWithPopupMenu that creates its menu content as a new T and exposes it through a
 * strongly typed Control property.
 */
using System;
using MivaTro.Enterprise.Infrastructure.UserInterface.PopupMenu.Controls;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.PopupMenu.Controls.Generic
{
    public class ButtonWithPopupMenu<T> : global::MivaTro.Enterprise.Infrastructure.UserInterface.PopupMenu.Controls.ButtonWithPopupMenu 
        where T : PopupMenuControlBase
    {
        #region Constructors

        public ButtonWithPopupMenu()
        {
            // T needs a public parameterless constructor, or Activator throws; since T is a
            // PopupMenuControlBase, it becomes the content without a wrapper.
            base.Control = (T)Activator.CreateInstance(typeof(T));
        }

        #endregion

        #region Public Properties

        public new T Control
        {
            get
            {
                return (T) base.Control;
            }
        }

        #endregion
    }
}
