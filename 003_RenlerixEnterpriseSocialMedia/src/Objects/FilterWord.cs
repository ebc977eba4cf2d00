/*
 * A single word shown as an editable list-view row, compared and hashed by its Word value.
 */
using MivaTro.Enterprise.Infrastructure.UserInterface.Attributes;
using MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor.SubItemEditors;

namespace Renlerix.Enterprise.SocialMedia.Objects
{
    public class FilterWord
    {
        [ColumnWidth(0)]
        public string Blank
        {
            get { return string.Empty; }
        }

        [ColumnWidth(390)]
        [SubItemEditor(typeof(TextBoxSubItemEditor))]
        public string Word { get; set; }

        /// <summary>
        /// Word comparison goes through string equality, so it is ordinal and case-sensitive, and
        /// two null words count as equal.
        /// </summary>
        public bool Equals(FilterWord other)
        {
            if (other == null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            return Equals(other.Word, Word);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            // An exact type match is required, so an instance of a derived type never compares
            // equal through this overload.
            if (obj.GetType() != typeof(FilterWord))
                return false;

            return Equals((FilterWord) obj);
        }

        public override int GetHashCode()
        {
            // Null hashes to 0, which agrees with Equals treating two null words as equal.
            return Word == null ? 0 : Word.GetHashCode();
        }
    }
}
