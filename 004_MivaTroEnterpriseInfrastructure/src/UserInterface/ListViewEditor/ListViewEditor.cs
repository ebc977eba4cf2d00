/*
 * Shows a list of objects as rows of an owner-drawn ListView, one column per public property of
 * the item type, and lets cells be edited through per-property editor controls and SubItemRenderer
 * objects stored in each sub-item's Tag. SetList works out the item type, SetType rebuilds the
 * columns by reflection when that type changes, and InsertItem/UpdateItem turn each object into a
 * row and attach its renderers. WndProc runs a native hit test on left-button messages to send
 * clicks to group headers or renderers, and can swallow the message. Edits from editors or
 * renderers go through UpdatePropertyOnSelectedItems, which writes the value into the target
 * objects and raises ObjectChanged between UpdateStarted and UpdateComplete. When the list is a
 * ListObject<T>, its add and remove events keep the rows in step with it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.Extensions;
using MivaTro.Enterprise.Infrastructure.Objects;
using MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor.SubItemEditors;
using MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor.SubItemRenderers;
using MivaTro.Enterprise.Infrastructure.UserInterface.Attributes;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor
{
	public class ListViewEditor : ListView
	{
		/// <summary>
		/// Left-button messages intercepted in WndProc; the LVM_ values below are list-view
		/// messages counted from LVM_FIRST.
		/// </summary>
		private const int WM_LBUTTONDOWN = 0x0201;
		private const int WM_LBUTTONUP = 0x0202;
		private const int LVM_FIRST = 0x1000;
		private const int LVM_HITTEST = (LVM_FIRST + 18);
		private const int LVM_SUBITEMHITTEST = (LVM_FIRST + 57);
		private const UInt32 LVM_INSERTGROUP = LVM_FIRST + 145;
		/// <summary>
		/// After base.WndProc handles this message, the editors get a chance to update themselves.
		/// </summary>
		private const int HorizontalScrollMessage = 276;

		/// <summary>
		/// The hit-test structure is passed by ref so the list view can fill in flags, item and
		/// sub-item for the point sent in.
		/// </summary>
		[DllImport("User32.dll")]
		private static extern int SendMessage(IntPtr hWnd, int msg, int wParam, ref LVHITTESTINFO lParam);

		/// <summary>
		/// Mirrors the native list-view hit-test flags; of these, only LVHT_EX_GROUP_HEADER is
		/// tested in WndProc.
		/// </summary>
		[Flags]
		internal enum LVHITTESTFLAGS : uint
		{
			LVHT_NOWHERE = 0x00000001,
			LVHT_ONITEMICON = 0x00000002,
			LVHT_ONITEMLABEL = 0x00000004,
			LVHT_ONITEMSTATEICON = 0x00000008,
			LVHT_ONITEM = (LVHT_ONITEMICON | LVHT_ONITEMLABEL | LVHT_ONITEMSTATEICON),

			LVHT_ABOVE = 0x00000008,
			LVHT_BELOW = 0x00000010,
			LVHT_TORIGHT = 0x00000020,
			LVHT_TOLEFT = 0x00000040,

			LVHT_EX_GROUP_HEADER = 0x10000000,
			LVHT_EX_GROUP_FOOTER = 0x20000000,
			LVHT_EX_GROUP_COLLAPSE = 0x40000000,
			LVHT_EX_GROUP_BACKGROUND = 0x80000000,
			LVHT_EX_GROUP_STATEICON = 0x01000000,
			LVHT_EX_GROUP_SUBSETLINK = 0x02000000
		}

		private struct POINT
		{
			public int x;
			public int y;
		}

		/// <summary>
		/// Marshalled by ref through SendMessage, so the field order must stay as the native
		/// structure expects.
		/// </summary>
		private struct LVHITTESTINFO
		{
			public POINT pt;
			public LVHITTESTFLAGS flags;
			public int iItem;
			public int iSubItem;
			public int iGroup;
		}

		/// <summary>
		/// Property marked with EnabledPropertyAttribute; it drives the row checkboxes instead of
		/// getting a column, and is null when the type has none.
		/// </summary>
		protected ColumnProperty enabledProperty;
		/// <summary>
		/// Keyed by ColumnProperty.Index, which UpdateItem also uses as the sub-item index of that
		/// column.
		/// </summary>
		protected Dictionary<int, ColumnProperty> properties;

		/// <summary>
		/// Every renderer attached to a current row; SetType unhooks and clears them, and
		/// RemoveItem drops a removed row's renderers.
		/// </summary>
		protected List<SubItemRenderer> subItemRenderers;
		/// <summary>
		/// Renderers the mouse has touched that are not yet back in their default state; they keep
		/// getting mouse moves until IsDefaultState is true.
		/// </summary>
		protected List<SubItemRenderer> pendingUpdateRenderers;
		/// <summary>
		/// Value filters created in AddEditor, keyed by property index.
		/// </summary>
		protected Dictionary<int, IPropertyValueFilter> propertyValueFilters;
        	
		/// <summary>
		/// Set in SetType to the last property carrying ListViewItemGroupAttribute; its string
		/// value names the row's group.
		/// </summary>
		protected PropertyInfo groupProperty;

		/// <summary>
		/// Row under the last left-button down; OnItemSelectionChanged clears it once that row
		/// becomes selected.
		/// </summary>
		protected ListViewItem futureSelectedItem;
		/// <summary>
		/// Set by FocusNewItem; the matching editor takes focus when it next becomes visible.
		/// </summary>
		protected SubItemRenderer futureSelectedRenderer;

		/// <summary>
		/// List last passed to SetList, used to unhook ListObject events and to work out insert
		/// positions.
		/// </summary>
		protected IEnumerable list;
		/// <summary>
		/// Type the columns were built for; SetList rebuilds them only when a different type
		/// arrives.
		/// </summary>
		protected Type itemType;
		
		public event ObjectChangedDelegate ObjectChanged;
		public event Action UpdateStarted;
		public event Action UpdateComplete;
		public event EventHandler SubItemLeave;
        public event Action<ListViewGroup> GroupClicked;
        public event Func<string, bool> ShouldAddProperty;
        public event RequestPropertyOrderDelegate RequestPropertyOrder;
		public event ColumnPropertyDelegate PropertyAdding;
		public event ColumnPropertyDelegate PropertyAdded;

		/// <summary>
		/// Groups is this class's own collection property, so it is created here before InsertItem
		/// or WndProc use it.
		/// </summary>
		public ListViewEditor()
			: base()
		{
			InitializeComponent();
			this.Groups = new ListViewEditorGroupCollection( this );
			this.DoubleBuffered = true;

			properties = new Dictionary<int, ColumnProperty>();
			subItemRenderers = new List<SubItemRenderer>();
			pendingUpdateRenderers = new List<SubItemRenderer>();
			propertyValueFilters = new Dictionary<int, IPropertyValueFilter>();
		}

		public bool EnableCollapsibleGroups
		{
			get { return Groups.EnableCollapsibleGroups; }
			set { Groups.EnableCollapsibleGroups = value; }
		}

		public IPropertyFilter PropertyFilter { get; set; }
		public IObjectFilter ObjectFilter { get; set; }
		public object FilterContext { get; set; }

		/// <summary>
		/// Also true while any column editor control has focus, so ControlLeave leaves the
		/// renderers alone while focus moves between the list and its editors.
		/// </summary>
		public override bool Focused
		{
			get
			{
				if ( base.Focused )
					return true;

                foreach ( var property in properties.Values )
				{
                    if ( property.Editor != null && property.Editor.Control.Focused )
						return true;
				}

				return false;
			}
		}

		protected override void OnDrawColumnHeader( DrawListViewColumnHeaderEventArgs e )
		{
			// OwnerDraw is set in InitializeComponent, so headers must ask for default drawing to
			// appear at all.
			e.DrawDefault = true;
			base.OnDrawColumnHeader( e );
		}

		protected override void OnDrawSubItem( DrawListViewSubItemEventArgs e )
		{
			// Sub-items whose Tag holds a renderer are then painted by it with updateEditor true;
			// others get nothing beyond the base call.
			base.OnDrawSubItem( e );
			if ( e.SubItem.Tag is SubItemRenderer )
				(e.SubItem.Tag as SubItemRenderer).DrawSubItem( e.Graphics, e.Bounds, updateEditor: true );
		}

		/// <summary>
		/// With more than one row selected, a check change is kept only when the cursor is inside
		/// the checkbox strip of the row under it; with one row or none, the change goes through
		/// unchanged.
		/// </summary>
		protected override void OnItemCheck( ItemCheckEventArgs e )
		{
			base.OnItemCheck( e );
			if ( this.SelectedItems.Count <= 1 )
				return;

			CheckState newCheckState = e.NewValue;
			// The change is reverted first, so every early return below leaves the check state as
			// it was.
			e.NewValue = e.CurrentValue;

			Point point = this.PointToClient( Cursor.Position );
			ListViewItem item = GetItemAt( point.X, point.Y );

			if ( item == null )
				return;

			Rectangle rect = item.Bounds;
			Size boxSize = CheckBoxSubItemRenderer.CheckBoxSize;
			// The strip starts LeftOffset from the row's left edge and is CheckBoxSize.Width wide
			// over the full row height; if LeftOffset were 4 and the width 13, a row at X 0
			// accepts clicks from X 4 up to but not including X 17.
			Rectangle checkBoxBounds = new Rectangle( rect.X + CheckBoxSubItemRenderer.LeftOffset, rect.Y, boxSize.Width, rect.Height );

			if ( !checkBoxBounds.Contains( point ) )
				return;

			e.NewValue = newCheckState;
		}

		/// <summary>
		/// Returns null when no row or sub-item is under the point, or when the sub-item has no
		/// renderer in its Tag.
		/// </summary>
		protected SubItemRenderer GetSubItemRendererAt( int x, int y )
		{
			var item = GetItemAt( x, y );

			if ( item == null )
				return null;

			var subItem = item.GetSubItemAt( x, y );

			if ( subItem == null || subItem.Tag == null )
				return null;

			return subItem.Tag as SubItemRenderer;
		}

		/// <summary>
		/// Records the clicked row, then passes a synthesized button-down to that cell's renderer;
		/// a true result makes WndProc drop the native message.
		/// </summary>
		protected bool ProcessMouseDown( int x, int y )
		{
			futureSelectedItem = GetItemAt( x, y );
			var subItemRenderer = GetSubItemRendererAt( x, y );

			if ( subItemRenderer == null )
				return false;

			// MouseButtons is the current button state of the control; the click count and wheel
			// delta are left at 0.
			var eventArgs = new MouseEventArgs( MouseButtons, 0, x, y, 0 );
			bool result = subItemRenderer.OnMouseDown( eventArgs );

			// Forcing false lets the native button-down through, so the list itself still handles
			// the click.
			if ( subItemRenderer.Property == enabledProperty ) // Can't focus "Enabled" checkbox
				result = false;

			return result;
		}

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
        }

		/// <summary>
		/// The renderer under the cursor joins the pending list once, then every pending renderer
		/// gets the move, including ones the cursor has just left.
		/// </summary>
		protected override void OnMouseMove( MouseEventArgs e )
		{
			base.OnMouseMove( e );

			SubItemRenderer renderer = GetSubItemRendererAt( e.X, e.Y );

			if ( renderer != null && !pendingUpdateRenderers.Contains( renderer ) )
				pendingUpdateRenderers.Add( renderer );

			UpdatePendingRenderers( e );
		}

		/// <summary>
		/// Focuses the editor control of the renderer under the released button, if it has one.
		/// </summary>
		protected override void OnMouseUp( MouseEventArgs e )
		{
			base.OnMouseUp( e );
			SubItemRenderer renderer = GetSubItemRendererAt( e.X, e.Y );

			if ( renderer != null && renderer.Editor != null )
				renderer.Editor.Control.Focus();
		}

		/// <summary>
		/// Offers the button-up to visible renderers in the order they were created; the first one
		/// that claims it stops the loop and makes WndProc drop the message.
		/// </summary>
		protected bool ProcessMouseUp( int x, int y )
		{
			var eventArgs = new MouseEventArgs( MouseButtons, 0, x, y, 0 );

			foreach ( var renderer in subItemRenderers )
			{
				if ( renderer.Visible && renderer.OnMouseUp( eventArgs ) )
					return true;
			}

			return false;
		}

		protected override void OnMouseLeave( EventArgs e )
		{
			base.OnMouseLeave( e );
			// The point (-1, -1) lies outside every cell, so hovered renderers can return to their
			// default state and leave the pending list.
			var eventArgs = new MouseEventArgs( MouseButtons, 0, -1, -1, 0 );
			UpdatePendingRenderers( eventArgs );
		}

		/// <summary>
		/// futureSelectedItem is only cleared when that row is reported as selected; a deselect
		/// event for it keeps the pending row.
		/// </summary>
		protected override void OnItemSelectionChanged( ListViewItemSelectionChangedEventArgs e )
		{
			base.OnItemSelectionChanged( e );

			if ( futureSelectedItem == e.Item && !e.IsSelected )
				return; // Clicked on something while deselecting all other items

			if ( e.IsSelected )
				futureSelectedItem = null; // Cancel if the item was selected
		}

		/// <summary>
		/// Low 16 bits give x and the bits above give y; an lParam of 0x00320064 yields (100, 50).
		/// </summary>
		private static Point LParamToPoint( IntPtr lparam )
		{
			return new Point( lparam.ToInt32() & 0xffff, lparam.ToInt32() >> 16 );
		}
        
		protected override void WndProc( ref Message m )
		{
			var preventFocus = false;

			// Reads the native group structure being inserted and hands it to Groups before the
			// base control handles the message.
			if ( m.Msg == LVM_INSERTGROUP )
				Groups.UpdateGroup( (LVGROUP)Marshal.PtrToStructure( m.LParam, typeof( LVGROUP ) ) );

			if ( m.Msg == WM_LBUTTONDOWN )
			{
				var pos = LParamToPoint( m.LParam );
                // Sent with wParam -1; a returned index of -1 means no item or group was hit, and
                // the message then passes through untouched.
                var lvHitInfo = new LVHITTESTINFO { pt = { x = pos.X, y = pos.Y } };
				var index = SendMessage( Handle, LVM_SUBITEMHITTEST, -1, ref lvHitInfo );

				if ( index != -1 )
				{
					// A click on a group header lets the message through and tells Groups which
					// group was hit.
					if ( (lvHitInfo.flags & LVHITTESTFLAGS.LVHT_EX_GROUP_HEADER) != 0 )
					{
						preventFocus = false;
						Groups.UpdateGroup( index );
					}
					else
					{
						preventFocus = ProcessMouseDown( m.LParam.ToInt32() & 0xffff, m.LParam.ToInt32() >> 16 );
					}
				}
			}

			// Any preventFocus value left from button-down handling is replaced by the button-up
			// result.
			if ( m.Msg == WM_LBUTTONUP )
				preventFocus = ProcessMouseUp( m.LParam.ToInt32() & 0xffff, m.LParam.ToInt32() >> 16 );

			// Returning here without calling base.WndProc drops the message, so the native list
			// does not act on it.
			if ( preventFocus )
				return;

			base.WndProc( ref m );

			// Runs after base.WndProc has applied the scroll; each editor whose ShouldUpdate
			// returns true gets UpdateEditor.
			if ( m.Msg == HorizontalScrollMessage )
			{
				foreach ( var property in this.properties.Values )
				{
					if ( property.Editor != null && property.Editor.ShouldUpdate() )
						property.Editor.UpdateEditor();
				}
			}
		}


        #region Group Handling

        public ListViewEditorGroupCollection Groups { get; set; }

		/// <summary>
		/// A group whose name is already in Groups is ignored, so repeated names do not create
		/// duplicates.
		/// </summary>
		public void AddGroup( ListViewGroup group )
		{
			if ( this.Groups[group.Name] != null )
				return;

			this.Groups.Add( group );
		}

        #endregion

        #region Type & Property Handling

        /// <summary>
        /// Clearing itemType makes the next SetList rebuild the columns even when given the same
        /// type.
        /// </summary>
        public void ResetType()
		{
			this.itemType = null;
		}

		protected void SetType( Type type )
		{
			this.itemType = type;
			this.groupProperty = null;
			this.enabledProperty = null;
			this.CheckBoxes = false;

			// Handlers are removed before the renderers are discarded, so old renderers and editor
			// controls stop calling into this list.
			foreach ( var subItemRenderer in this.subItemRenderers )
			{
				subItemRenderer.Changed -= SubItemRendererChanged;

				if ( subItemRenderer.Editor != null )
					subItemRenderer.Editor.Control.Leave -= this.ControlLeave;
			}

			// Controls.Clear removes the hosted editor controls; AddProperty adds new ones for the
			// new type.
			this.Controls.Clear();
			this.Columns.Clear();
			this.properties.Clear();
			this.subItemRenderers.Clear();
			this.pendingUpdateRenderers.Clear();
			this.propertyValueFilters.Clear();

			var properties = type.GetProperties();
		    var orderAttribute = type.GetAttribute<PropertyOrderAttribute>();
            
            bool makeEvenColumnWidths = true;

			foreach ( PropertyInfo property in properties )
			{
				if ( property.GetCustomAttributes( typeof( ListViewItemGroupAttribute ), false ).Length != 0 )
					groupProperty = property;
			}

		    IEnumerable<string> propertyOrder = null;

            // A RequestPropertyOrder handler takes precedence over PropertyOrderAttribute on the
            // type.
            if (RequestPropertyOrder != null)
                propertyOrder = RequestPropertyOrder().Cast<string>();
            else if ( orderAttribute != null )
                propertyOrder = orderAttribute.Properties;

            // With an order, only listed names that match a property are kept, in list order; for
            // properties A, B, C and order B, A, X the columns are B then A, and C is dropped.
            if (propertyOrder != null)
            {
                var orderedProperties = new List<PropertyInfo>();
                foreach (string propertyName in propertyOrder)
                {
                    var property = properties.FirstOrDefault(item => item.Name == propertyName);
                    if (property != null)
                        orderedProperties.Add(property);
                }

                properties = orderedProperties.ToArray();
            }

		    foreach ( PropertyInfo propInfo in properties )
			{
				if ( !propInfo.IsBrowsable() )
					continue;

                if (ShouldAddProperty != null && !ShouldAddProperty(propInfo.Name))
                    continue;

				// A list-typed property becomes ArrayCountAttribute columns, one per element
				// index; a count of 0 adds none.
				if ( typeof( IList ).IsAssignableFrom( propInfo.PropertyType ) )
				{
					int arrayCount = propInfo.GetAttribute<ArrayCountAttribute, int>();

					for ( int index = 0; index < arrayCount; index++ )
					{
						var property = new ColumnProperty( propInfo, new int[] { index } );
						AddProperty( property );
					}
				}
				else
				{
					var property = new ColumnProperty( propInfo, null );
					AddProperty( property );
				}
			}
		}

		/// <summary>
		/// PropertyFilter can veto a property; the enabled property turns on checkboxes and gets no
		/// column; all others get a column, an entry under their Index, and an editor when
		/// ShouldCreateEditor allows one.
		/// </summary>
		protected void AddProperty( ColumnProperty property )
		{
			if ( PropertyFilter != null && !PropertyFilter.AllowProperty( property ) )
				return;

			if ( property.GetAttribute<EnabledPropertyAttribute, bool>() )
			{
				// This is an "Enabled" property
				enabledProperty = property;
				this.CheckBoxes = true;
				return;
			}

            // PropertyAdding runs before the column is added, PropertyAdded after the editor has
            // been set up.
            if (PropertyAdding != null)
                PropertyAdding(property);

		    this.Columns.Add( property.Column );
			this.properties[property.Index] = property;

			if ( property.ShouldCreateEditor() )
				property.CreateEditor();

			if ( property.Editor != null )
				AddEditor( property );

            if (PropertyAdded != null)
                PropertyAdded(property);
		}

		/// <summary>
		/// Hosts the editor control as a hidden child of the list; SubItemEditorVisibleChanged
		/// reacts when the editor shows or hides it.
		/// </summary>
		protected void AddEditor( ColumnProperty property )
		{
			var subItemEditor = property.Editor;

			this.Controls.Add( subItemEditor.Control );
			subItemEditor.Control.Visible = false;
			subItemEditor.Control.Leave += ControlLeave;
			subItemEditor.VisibleChanged += SubItemEditorVisibleChanged;

			// A single ToolTip component is shared by every editor.
			if ( property.ToolTip != "" )
				subItemEditor.SetToolTip( toolTip );

			var valueFilterType = property.GetAttribute<PropertyValueFilterAttribute, Type>();

			// IsAssignableFrom returns false for a null type, so without a suitable attribute type
			// no filter is created.
			if ( typeof( IPropertyValueFilter ).IsAssignableFrom( valueFilterType ) )
			{
				var valueFilter = Activator.CreateInstance( valueFilterType ) as IPropertyValueFilter;
				// Dictionary.Add throws if a filter is already stored under the same index.
				this.propertyValueFilters.Add( property.Index, valueFilter );

				if ( subItemEditor is ComboBoxSubItemEditor )
				{
					var comboSubItemEditor = subItemEditor as ComboBoxSubItemEditor;

					// A filter already set on the combo editor is kept; the attribute's filter is
					// used only when none is set.
					if ( comboSubItemEditor.Filter == null )
						comboSubItemEditor.Filter = valueFilter;

					property.FilterContext = FilterContext;

					// DropDownAttribute switches the combo box to an editable text field.
					if ( property.Property.HasAttribute<DropDownAttribute>() )
						( comboSubItemEditor.Control as ComboBox ).DropDownStyle = ComboBoxStyle.DropDown;
				}
			}
		}

		/// <summary>
		/// Fills a row from the object in its Tag: sets the checkbox, sets or appends each column's
		/// sub-item text, and attaches renderers the first time a sub-item is created.
		/// </summary>
		protected void UpdateItem( ListViewItem item )
		{
			var value = item.Tag;

			if ( CheckBoxes )
				item.Checked = (bool)enabledProperty.GetValue( value );

			foreach ( var property in this.properties.Values )
			{
				// A null value shows as empty text; otherwise the type's TypeConverter gives the
				// string.
				string text = "";
				object propertyValue = property.GetValue( value );

				if ( propertyValue != null )
					text = TypeDescriptor.GetConverter( propertyValue ).ConvertToString( propertyValue );

				if ( property.Editor != null )
					property.Editor.Reset();

				// Sub-item 0 already exists from the ListViewItem constructor, so it gets its
				// renderer here, once; it is a checkbox renderer whenever an enabled property
				// exists.
				if ( property.Index == 0 && item.SubItems[0].Tag == null )
				{
					var subItem = item.SubItems[0];
					SubItemRenderer subItemRenderer;

					if ( enabledProperty != null )
					{
						subItemRenderer = new CheckBoxSubItemRenderer( item, property, true );
					}
					else
					{
						Type textRendererType = typeof( TextSubItemRenderer );
						subItemRenderer = Activator.CreateInstance( property.GetAttribute<SubItemRendererAttribute, Type>( textRendererType ), item, property ) as SubItemRenderer;
						subItemRenderer.Editor = property.Editor;
					}

					subItemRenderer.EnabledProperty = enabledProperty;
					subItemRenderer.Changed += this.SubItemRendererChanged;

					subItemRenderers.Add( subItemRenderer );
					subItem.Tag = subItemRenderer;
				}

				// Sub-items are appended, so a property lands at its own index only when the ones
				// before it have already been added.
				if ( property.Index >= item.SubItems.Count )
				{
					var subItem = item.SubItems.Add( text );

					var textRendererType = typeof( TextSubItemRenderer );
					var rendererType = property.GetAttribute<SubItemRendererAttribute, Type>( textRendererType );

					// Falls back to TextSubItemRenderer when the property has no
					// SubItemRendererAttribute.
					if ( rendererType != null )
					{
						var editor = property.Editor;
						var subItemRenderer = Activator.CreateInstance( rendererType, item, property ) as SubItemRenderer;
						subItemRenderer.EnabledProperty = enabledProperty;
						subItemRenderer.Editor = editor;
						subItemRenderer.Changed += this.SubItemRendererChanged;

						subItemRenderers.Add( subItemRenderer );
						subItem.Tag = subItemRenderer;
					}
				}
				else
				{
					// On an existing sub-item only the text changes; its renderer stays in place.
					item.SubItems[property.Index].Text = text;
				}
			}
		}

		protected void UpdatePendingRenderers( MouseEventArgs e )
		{
			// Walks backwards so removing an entry does not skip the one after it.
			for ( int i = pendingUpdateRenderers.Count - 1; i >= 0; i-- )
			{
				SubItemRenderer renderer = pendingUpdateRenderers[i];
				renderer.OnMouseMove( e );

				if ( renderer.IsDefaultState )
					pendingUpdateRenderers.Remove( renderer );
			}
		}

		/// <summary>
		/// Writes one property value into the chosen rows' objects, then refreshes each row and
		/// raises ObjectChanged for it.
		/// </summary>
		protected void UpdatePropertyOnSelectedItems( ColumnProperty property, object value, ListViewItem defaultItem )
		{
			var selectedItems = new List<ListViewItem>();

			if ( defaultItem == null && this.SelectedItems.Count > 0 )
				defaultItem = this.SelectedItems[0];

			// A given row that is not selected is updated alone; otherwise every selected row is.
			// A renderer on an unselected row changes only that row, while one on a row among
			// three selected changes all three.
			if ( defaultItem != null && !defaultItem.Selected )
				selectedItems.Add( defaultItem );
			else
				selectedItems.AddRange( this.SelectedItems.Cast<ListViewItem>() );

			if ( selectedItems.Count == 0 )
				return;

			// UpdateStarted is raised even if every target row turns out to be disabled.
			if ( this.UpdateStarted != null )
				this.UpdateStarted();

			foreach ( var selectedItem in selectedItems )
			{
				// Rows whose IsEnabled returns false are skipped and raise no ObjectChanged.
				if ( !selectedItem.IsEnabled() )
					continue;

				property.SetValue( selectedItem.Tag, value );
				RefreshItem( selectedItem, property );

				if ( this.ObjectChanged != null )
					this.ObjectChanged( selectedItem.Tag, property.Name );
			}

			if ( UpdateComplete != null )
				UpdateComplete();
		}

		/// <summary>
		/// Renderers whose DependentPropertyName matches the changed property refresh, and any
		/// renderer whose TextValue differs from DisplayedValue redraws; with no property only the
		/// redraw check runs.
		/// </summary>
		public void RefreshItem( ListViewItem item, ColumnProperty property = null )
		{
			foreach ( ListViewItem.ListViewSubItem subItem in item.SubItems )
			{
				var renderer = subItem.Tag as SubItemRenderer;

				if ( renderer != null )
				{
					if ( property != null && renderer.Property.DependentPropertyName == property.Name )
						renderer.Refresh();

					if ( renderer.TextValue != renderer.DisplayedValue )
						renderer.DrawSubItem();
				}
			}
		}

		/// <summary>
		/// Calls refresh on properties in both ListViewItem.SubItemRenderers and ListViewItem.SubItems
		/// </summary>
		/// <param name="value">Object on which to invoke the refresh</param>
		public void RefreshValue( object value )
		{
			// Nothing happens when no row holds the object.
			var item = FindItem( value );

			if ( item != null )
				RefreshItem( item );
		}
        #endregion

        #region Event Handlers

        /// <summary>
        /// Raises SubItemLeave, then redraws renderers only when focus has left both the list and
        /// its editors.
        /// </summary>
        private void ControlLeave( object sender, EventArgs e )
		{
            if ( SubItemLeave != null)
                SubItemLeave( sender, EventArgs.Empty);

			if ( Focused )
				return;

			foreach ( var renderer in subItemRenderers )
			{
				// The loop returns at the first invisible renderer, so renderers after it are not
				// redrawn.
				if ( !renderer.Visible )
					return;

				renderer.DrawSubItem();
			}
		}

		protected void SubItemEditorVisibleChanged( SubItemEditor editor )
		{
			// Value handlers are attached only while the editor is shown, so a hidden editor
			// pushes no values into the objects.
			if ( editor.Control.Visible )
			{
				editor.ValueChanged += SubItemEditorValueChanged;
				editor.UpdateComplete += SubItemEditorUpdateComplete;

				// Completes FocusNewItem: once the marked renderer's editor appears, it takes
				// focus and the mark is cleared.
				if ( futureSelectedRenderer != null && futureSelectedRenderer.Editor == editor )
				{
					futureSelectedRenderer = null;
					editor.Control.Focus();
				}
			}
			else
			{
				editor.ValueChanged -= SubItemEditorValueChanged;
				editor.UpdateComplete -= SubItemEditorUpdateComplete;
			}
		}

		private void SubItemEditorUpdateComplete( SubItemEditor editor )
		{
			if ( UpdateComplete != null )
				UpdateComplete();
		}

		protected void SubItemEditorValueChanged( SubItemEditor editor )
		{
			// Passing no row means the value goes to every selected row.
			UpdatePropertyOnSelectedItems( editor.Property, editor.Value, null );
		}

		protected void SubItemRendererChanged( SubItemRenderer renderer )
		{
			// Passing the renderer's row means a click on an unselected row changes only that row.
			UpdatePropertyOnSelectedItems( renderer.Property, renderer.Value, renderer.Item );
		}

		/// <summary>
		/// Writes a row's check state into its enabled property; SetList attaches this handler only
		/// after it has added the rows.
		/// </summary>
		protected void ListViewEditor_ItemChecked( object sender, ItemCheckedEventArgs e )
		{
			if ( e.Item == null || e.Item.Tag == null )
				return;

			object value = e.Item.Tag;

			this.enabledProperty.SetValue( value, e.Item.Checked );

			if ( this.ObjectChanged != null )
				this.ObjectChanged( value, this.enabledProperty.Name );
		}

		#endregion

		/// <summary>
		/// Return the type of objects in the list
		/// determined by ListTypeAttribute, the array element type,
		/// the first generic argument or the item at index 0
		/// </summary>
		/// <param name="list">List</param>
		/// <returns>Type of objects in the list</returns>
		protected Type GetListType( IEnumerable list )
		{
			// For an empty list with no attribute, array type or generic argument the result is
			// null, and SetList then only stores the list.
			if ( list == null )
				return null;

			Type listType = list.GetType();
			var listTypeAttribute = listType.GetAttribute<ListTypeAttribute>();

			if ( listTypeAttribute != null )
				return listTypeAttribute.Type;

			if ( listType.IsArray )
				return listType.GetElementType();

			var genericArguments = listType.GetGenericArguments();

			// Takes the first generic argument: List<Foo> gives Foo, and a Dictionary<K, V> gives
			// K.
			if ( genericArguments.Length > 0 )
				return genericArguments.First();

			var listEnumerator = list.GetEnumerator();

			// Uses the runtime type of the first element, which may be a derived type.
			if ( listEnumerator.MoveNext() )
				return listEnumerator.Current.GetType();

			return null;
		}

		public void SetList( IEnumerable list )
		{
			Type type = GetListType( list );
			SetList( list, type );
		}

		/// <summary>
		/// Moves the ListObject add/remove handlers from the previous list to the new one; the old
		/// list is unhooked only if it is a ListObject of the same T.
		/// </summary>
		public void SetList<T>( IEnumerable<T> list )
		{
			if ( this.list is ListObject<T> )
			{
				var listObject = this.list as ListObject<T>;
				listObject.ItemAdded -= listObject_ItemAdded;
				listObject.ItemRemoved -= listObject_ItemRemoved;
			}

			this.SetList( list, typeof( T ) );

			if ( list is ListObject<T> )
			{
				var listObject = list as ListObject<T>;
				listObject.ItemAdded += listObject_ItemAdded;
				listObject.ItemRemoved += listObject_ItemRemoved;
			}
		}

		// Executed a lot with large lists, since each item in list is added
		public void SetList( IEnumerable list, Type itemType )
		{
			// Every hosted editor control is hidden before the rows are rebuilt.
			foreach ( Control control in this.Controls )
				control.Visible = false;

			this.list = list;

			// With no item type the list is stored but the rows and columns stay as they were.
			if ( itemType == null )
				return;

			this.Items.Clear();

			if ( this.itemType != itemType )
				this.SetType( itemType );

			// With no columns the rows stay cleared, since InsertItem needs at least one property.
			if ( this.properties.Count == 0 )
				return;

			// Detached while rows are added, so setting item.Checked in UpdateItem is not written
			// back to the objects.
			this.ItemChecked -= new ItemCheckedEventHandler( ListViewEditor_ItemChecked );

			foreach ( var value in list )
				AddItem( value );

			this.ItemChecked += new ItemCheckedEventHandler( ListViewEditor_ItemChecked );
		}

		protected void AddItem( object value )
		{
			InsertItem( this.Items.Count, value );
		}

		/// <summary>
		/// Null objects and those rejected by ObjectFilter get no row; the row text comes from the
		/// first entry in properties.
		/// </summary>
		protected void InsertItem( int index, object value )
		{
			if ( value == null )
				return;

			if ( this.ObjectFilter != null && !this.ObjectFilter.AllowObject( value ) )
				return;

			var mainProperty = this.properties.First().Value;
			object mainValue = mainProperty.GetValue( value );

			string text = "";

			if ( mainValue != null )
				text = TypeDescriptor.GetConverter( mainValue ).ConvertToString( mainValue );

			var item = new ListViewItem( text );

			if ( groupProperty != null )
			{
				// The group property's value is cast to string and names the group; a missing
				// group is created with that name as its header.
				string groupName = (string)groupProperty.GetValue( value, null );
				ListViewGroup group = Groups[groupName];

				if ( group == null )
				{
					group = new ListViewGroup { Name = groupName, Header = groupName };
					this.AddGroup( group );
				}

				group.Items.Add( item );
			}

			// Tag must be set before UpdateItem, which reads the object from it.
			this.Items.Insert( index, item );
			item.Tag = value;

			this.UpdateItem( item );
		}

		/// <summary>
		/// Removes the object's row and drops its renderers from subItemRenderers after calling
		/// UpdateEditor on each.
		/// </summary>
		protected void RemoveItem( object value )
		{
			var item = FindItem( value );

			if ( item != null )
			{
				this.Items.Remove( item );

				foreach ( ListViewItem.ListViewSubItem subItem in item.SubItems )
				{
					if ( subItem.Tag is SubItemRenderer )
					{
						var subItemRenderer = subItem.Tag as SubItemRenderer;
						subItemRenderer.UpdateEditor();
						subItemRenderers.Remove( subItemRenderer );
					}
				}
			}
		}

		/// <summary>
		/// Linear scan using Equals on each Tag; the first equal object wins.
		/// </summary>
		public ListViewItem FindItem( object value )
		{
			foreach ( ListViewItem item in this.Items )
			{
				if ( item.Tag.Equals( value ) )
					return item;
			}

			return null;
		}

		/// <summary>
		/// Calls refresh on properties in ListViewItem.SubItemRenderers
		/// </summary>
		public void RefreshItems()
		{
			foreach ( ListViewItem item in Items )
				RefreshItem( item );
		}

		/// <summary>
		/// The selection is cleared first, so an object without a row leaves nothing selected.
		/// </summary>
		public void Select( object value )
		{
			this.SelectedItems.Clear();
			var item = FindItem( value );

			if ( item != null )
				item.Selected = true;
		}

		/// <summary>
		/// Selects the last row, the one just added, and focuses the list; the editor of the row's
		/// first edited column takes focus once it is shown over the row.
		/// </summary>
		public void FocusNewItem()
		{
			if ( this.Items.Count == 0 )
				return;

			var item = this.Items[this.Items.Count - 1];
			Select( item.Tag );
			item.Focused = true;
			item.EnsureVisible();
			// Marks the first renderer in the row that has an editor; SubItemEditorVisibleChanged
			// focuses that editor once it is shown.
			futureSelectedRenderer = subItemRenderers.FirstOrDefault( renderer => renderer.Item == item && renderer.Editor != null );
			this.Focus();
		}

		/// <summary>
		/// The row index is the number of earlier source items that already have a row; for source
		/// a, b, c, d with b filtered out, adding d gives index 2.
		/// </summary>
		private void listObject_ItemAdded<T>( T value )
		{
			int sourceIndex = ( this.list as ListObject<T> ).IndexOf( value );
			int index = this.list.Cast<object>().Take( sourceIndex ).Count( item => item != null && FindItem( item ) != null );
			InsertItem( index, value );
		}

		/// <summary>
		/// Removes the row holding the removed object, if it has one.
		/// </summary>
		private void listObject_ItemRemoved<T>( T value )
		{
			RemoveItem( value );
		}

		#region Component Code

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Shared by all editors through AddEditor; the components container owns it and the image
		/// list.
		/// </summary>
		private ToolTip toolTip;
		private ImageList imageList;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			// Disposing the container also disposes the tooltip and the image list created in
			// InitializeComponent.
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// imageList
			// 
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// ListViewEditor
			// 
			this.FullRowSelect = true;
			this.OwnerDraw = true;
			this.SmallImageList = this.imageList;
			this.View = System.Windows.Forms.View.Details;
			this.ResumeLayout(false);

		}

		#endregion
	}
}
