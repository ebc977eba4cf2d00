/*
 * A narrow, borderless, single-line text box for typing an opacity number over a list view cell.
 * It replaces the text editor's text value with an integer that is clamped through
 * OpacitySubItemRenderer.ForceLevelBounds.
 */
using System;
using System.Windows.Forms;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor.SubItemEditors
{
    using MivaTro.Enterprise.Infrastructure.Drawing;
    using MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor.SubItemRenderers;

    public class OpacitySubItemEditor : TextBoxSubItemEditor
    {
        protected const int OpacityEditorWidth = 20;

        public OpacitySubItemEditor( ColumnProperty property )
            : base( property )
        {
            textBox.BorderStyle = BorderStyle.None;
            textBox.Width = OpacityEditorWidth;
            textBox.TextAlign = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Because GetMultiline always returns false, the fixed 1- and 2-pixel insets here replace
        /// the text editor's multiline offsets.
        /// </summary>
        protected override int GetLeft( ListViewItem.ListViewSubItem subItem )
        {
            return subItem.Bounds.Left + 1;
        }

        protected override int GetTop( ListViewItem.ListViewSubItem subItem )
        {
            return subItem.Bounds.Top + 2;
        }

        protected override int GetWidth( ListViewItem.ListViewSubItem subItem )
        {
            // The width is fixed at 20 pixels whatever the column's width.
            return OpacityEditorWidth;
        }

        protected override bool GetMultiline( ListViewItem.ListViewSubItem subItem )
        {
            return false;
        }

        public override object Value
        {
            get
            {
                // An empty box, or a lone minus sign typed mid-entry, gives back the item's
                // current property value, so the stored value stays unchanged.
                if( textBox.Text == "" || textBox.Text == "-" )
                    return property.GetValue( item.Tag );
                int value;
                // Text that does not parse as an integer, such as "abc", yields 0.
                if( !Int32.TryParse( textBox.Text, out value ) )
                    return 0;

                value = OpacitySubItemRenderer.ForceLevelBounds(value);

                return value;
            }
            set
            {
                // The value must be a boxed int, or this cast throws.
                textBox.Text = ((int)value).ToString();
            }
        }
    }
}
