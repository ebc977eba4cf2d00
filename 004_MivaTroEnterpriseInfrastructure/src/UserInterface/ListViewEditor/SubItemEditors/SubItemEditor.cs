/*
 * The abstract base for in-place cell editors. Each one floats a control over one column's subitem
 * of the current list view row. A subclass creates its control, passes it to InitializeControl,
 * and wires the control's change event to OnValueChanged. UpdateEditor then binds a row, loads the
 * property value into Value, and positions the control using the overridable Get* geometry hooks.
 * ShouldUpdate reports whether that work would change anything, so callers can skip it.
 * ValueChanged and UpdateComplete are suppressed while the editor itself is loading the value.
 */
using System;
using System.Windows.Forms;
namespace MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor.SubItemEditors 
{
    using MivaTro.Enterprise.Infrastructure.Drawing;

    public abstract class SubItemEditor 
    {
        protected ColumnHeader column;
        protected ColumnProperty property;
        protected ListViewItem item;
        protected ListViewItem.ListViewSubItem subItem;
        protected Control control;
        /// <summary>
        /// This is true only while UpdateEditor writes Value. It stops the resulting control change
        /// from being reported back as a user edit.
        /// </summary>
        protected bool updatingEditor;

        public event Action<SubItemEditor> ValueChanged;
        public event Action<SubItemEditor> UpdateComplete;
        public event Action<SubItemEditor> VisibleChanged;

        protected SubItemEditor( ColumnProperty property )
        {
            this.property = property;
            column = property.Column;
        }

        public ColumnHeader Column
        {
            get { return column; }
        }

        public virtual Control Control
        {
            get { return control; }
        }

        public abstract object Value
        {
            get;
            set;
        }

        public ColumnProperty Property
        {
            get { return property; }
        }

        public ListViewItem.ListViewSubItem SubItem
        {
            get { return subItem; }
        }

        protected virtual int GetLeft( ListViewItem.ListViewSubItem subItem )
        {
            return subItem.Bounds.Left;
        }

        protected virtual int GetTop( ListViewItem.ListViewSubItem subItem )
        {
            return subItem.Bounds.Top;
        }

        protected virtual int GetWidth( ListViewItem.ListViewSubItem subItem )
        {
            // The width comes from the column, not from the subitem's bounds.
            return Column.Width;
        }

        protected virtual int GetHeight( ListViewItem.ListViewSubItem subItem )
        {
            return subItem.Bounds.Height;
        }

        /// <summary>
        /// The editor is shown only for a non-null, enabled item whose list view currently has
        /// focus.
        /// </summary>
        protected virtual bool GetVisible( ListViewItem item )
        {
            if( item == null )
                return false;
            if( !item.IsEnabled() )
                return false;
            return item.ListView.Focused;
        }

        /// <summary>
        /// A subclass must call this from its constructor. SetToolTip, ShouldUpdate and
        /// UpdateEditor all use the stored control.
        /// </summary>
        protected virtual void InitializeControl( Control control )
        {
            this.control = control;
            control.VisibleChanged += new EventHandler( ControlVisibleChanged );
        }

        protected void OnValueChanged( object sender, EventArgs e )
        {
            if( !updatingEditor && ValueChanged != null )
                ValueChanged( this );
        }

        protected void RaiseUpdateComplete()
        {
            if( !updatingEditor && UpdateComplete != null )
                UpdateComplete( this );
        }

        protected void ControlVisibleChanged( object sender, EventArgs e )
        {
            if( VisibleChanged != null )
                VisibleChanged( this );
        }

        public virtual void SetToolTip( ToolTip toolTip )
        {
            toolTip.SetToolTip( control, property.ToolTip );
        }

        public bool ShouldUpdate()
        {
            return ShouldUpdate( item );
        }

        /// <summary>
        /// The checks run from cheapest to costliest: subitem identity, visibility, value, then
        /// position and size. A null item with a hidden control returns false. A null property
        /// value skips the value comparison.
        /// </summary>
        public virtual bool ShouldUpdate( ListViewItem item )
        {
            ListViewItem.ListViewSubItem selectedSubItem = null;
            // The subitem is looked up by the column's index. A row with fewer subitems than that
            // index counts as having no subitem.
            if( item != null && item.SubItems.Count > column.Index )
                selectedSubItem = item.SubItems[ column.Index ];
            if( subItem != selectedSubItem )
                return true;
            if( control.Visible != GetVisible( item ) )
                return true;
            if( item == null )
                return false;
            object v = property.GetValue( item.Tag );
            if( v != null && !v.Equals( Value ) )
                return true;
            if( selectedSubItem == null )
                return false;
            if( control.Left != GetLeft( selectedSubItem ) )
                return true;
            if( control.Top != GetTop( selectedSubItem ) )
                return true;
            if( control.Width != GetWidth( selectedSubItem ) )
                return true;
            if( control.Height != GetHeight( selectedSubItem ) )
                return true;
            return false;
        }

        public virtual void Refresh()
        {
        }

        public virtual void Reset()
        {
        }

        public void UpdateEditor()
        {
            UpdateEditor( item );
        }

        public virtual void UpdateEditor( ListViewItem item )
        {
            this.item = item;
            this.subItem = null;
            if( item != null && item.SubItems.Count > column.Index )
                this.subItem = item.SubItems[ column.Index ];
            // With no subitem, or when GetVisible fails, the control is only hidden and the item
            // is kept. Value and geometry are then left as they were.
            if( subItem == null || !GetVisible( item ) )
            {
                control.Visible = false;
                return;
            }
            // Value is written while the flag is set, so the control's change event does not raise
            // ValueChanged.
            updatingEditor = true;
            Value = property.GetValue( item.Tag );
            updatingEditor = false;
            control.Left = GetLeft( subItem );
            control.Top = GetTop( subItem );
            control.Width = GetWidth( subItem );
            control.Height = GetHeight( subItem );
            control.Visible = true;
        }
    }
}
