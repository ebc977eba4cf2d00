/*
 * An editor that places a text box over a cell. It switches to multiline mode, with its own
 * geometry, when the subitem is taller than 21 pixels. Each text change is sent to OnValueChanged,
 * and Value is the box's raw text.
 */
using System;
using System.Windows.Forms;
namespace MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor.SubItemEditors
{
    using MivaTro.Enterprise.Infrastructure.Drawing;

    public class TextBoxSubItemEditor : SubItemEditor
    {
        protected TextBox textBox;

        public TextBoxSubItemEditor( ColumnProperty property )
            : base( property )
        {
            textBox = new TextBox();
            textBox.ScrollBars = ScrollBars.Vertical;
            textBox.TextChanged += new EventHandler( OnValueChanged );
            InitializeControl( textBox );
        }
        
        protected override int GetLeft( ListViewItem.ListViewSubItem subItem )
        {
            if( GetMultiline( subItem ) )
                return subItem.Bounds.Left - 3;
            return subItem.Bounds.Left;
        }

        protected override int GetTop( ListViewItem.ListViewSubItem subItem )
        {
            if( GetMultiline( subItem ) )
            {
                // In multiline mode the top is offset by GetCenterOffset of the bounds height and
                // this editor's height. For a 30-pixel row that editor height is 32.
                int offset = subItem.Bounds.Height.GetCenterOffset( GetHeight( subItem ) );
                return subItem.Bounds.Top + offset;
            }
            else
            {
                // In single-line mode the text box's own current height, less one, is used in
                // place of the bounds height.
                int offset = subItem.Bounds.Height.GetCenterOffset( textBox.Height - 1 );
                return subItem.Bounds.Top + offset;
            }
        }

        protected override int GetWidth( ListViewItem.ListViewSubItem subItem )
        {
            if( GetMultiline( subItem ) )
                return Column.Width - 1;
            // The single-line box is 4 pixels narrower than the column. The multiline box is only
            // 1 pixel narrower and moved 3 pixels left.
            return Column.Width - 4;
        }

        protected override int GetHeight( ListViewItem.ListViewSubItem subItem )
        {
            if( GetMultiline( subItem ) )
                return subItem.Bounds.Height + 2;
            return base.GetHeight( subItem );
        }

        protected virtual bool GetMultiline( ListViewItem.ListViewSubItem subItem )
        {
            // For example, a 22-pixel row is multiline and a 21-pixel row is not.
            return ( subItem.Bounds.Height > 21 );
        }

        public override object Value
        {
            get
            {
                return textBox.Text;
            }
            set
            {
                // Null is shown as an empty box rather than throwing.
                textBox.Text = value == null ? string.Empty : value.ToString();
            }
        }

        public override void UpdateEditor( ListViewItem item )
        {
            base.UpdateEditor( item );
            if( subItem == null )
                return;
            // Multiline is set after the base call has already sized and shown the control. It is
            // also set when the base call hid the control but found a subitem.
            textBox.Multiline = GetMultiline( subItem );
        }
    }
}
