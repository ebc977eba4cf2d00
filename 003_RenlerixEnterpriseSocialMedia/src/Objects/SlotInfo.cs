/*
 * A list-view row that pairs an integer start value, edited with a numeric up-down editor, with a
 * format string edited as text.
 */
using MivaTro.Enterprise.Infrastructure.UserInterface.Attributes;
using MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor.SubItemEditors;

namespace Renlerix.Enterprise.SocialMedia.Objects
{
    public class SlotInfo
    {
        [ColumnWidth(0)]
        public string Blank
        {
            get { return string.Empty; }
        }

        [ColumnWidth(130)]
        [SubItemEditor(typeof(NumericUpDownSubItemEditor))]
        public int Start { get; set; }

        [ColumnWidth(250)]
        [SubItemEditor(typeof(TextBoxSubItemEditor))]
        public string Format { get; set; }
    }
}
