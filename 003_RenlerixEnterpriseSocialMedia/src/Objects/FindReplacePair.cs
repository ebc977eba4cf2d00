/*
 * A find text and its replacement, kept as one editable list-view row, with value equality over
 * both strings.
 */
using MivaTro.Enterprise.Infrastructure.Resources;
using MivaTro.Enterprise.Infrastructure.UserInterface.Attributes;
using MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor.SubItemEditors;

namespace Renlerix.Enterprise.SocialMedia.Objects
{
    public class FindReplacePair
    {
        [ColumnWidth(0)]
        public string Blank
        {
            get { return string.Empty; }
        }

        [ColumnWidth(190)]
        [SubItemEditor(typeof(TextBoxSubItemEditor))]
        [ResourceName("FindText")]
        public string Find { get; set; }

        [ColumnWidth(190)]
        [SubItemEditor(typeof(TextBoxSubItemEditor))]
        [ResourceName("ReplaceText")]
        public string Replace { get; set; }

        public bool Equals(FindReplacePair other)
        {
            if (other == null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            // Both fields must match. The static Equals lets a null field compare equal to another
            // null.
            return Equals(other.Find, Find) && Equals(other.Replace, Replace);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            // An exact type match is required, so objects of derived types are never equal here.
            if (obj.GetType() != typeof(FindReplacePair))
                return false;

            return Equals((FindReplacePair) obj);
        }

        public override int GetHashCode()
        {
            // unchecked lets the multiply by 397 wrap instead of throwing in checked builds. A
            // null field contributes 0, so a pair of two nulls hashes to 0 ^ 0 = 0.
            unchecked
            {
                return ((Find != null ? Find.GetHashCode() : 0) * 397) ^ (Replace != null ? Replace.GetHashCode() : 0);
            }
        }
    }
}
