/*
 * Holds one editable row made of a name and a format string. Column widths, sub-item editors and
 * resource names are attached for list-view editing, and XML attributes are attached for
 * serialization.
 */
using System.Xml.Serialization;
using MivaTro.Enterprise.Infrastructure.Resources;
using MivaTro.Enterprise.Infrastructure.UserInterface.Attributes;
using MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor.SubItemEditors;

namespace Renlerix.Enterprise.SocialMedia.Objects
{
    public class ColumnInfo
    {
        /// <summary>
        /// Read-only and always empty, so XmlSerializer skips it because it has no setter.
        /// </summary>
        [ColumnWidth(0)]
        public string Blank
        {
            get { return string.Empty; }
        }

        [ColumnWidth(130)]
        [SubItemEditor(typeof(TextBoxSubItemEditor))]
        [ResourceName("NameText")]
        [XmlAttribute]
        public string Name { get; set; }

        [ColumnWidth(250)]
        [SubItemEditor(typeof(TextBoxSubItemEditor))]
        [ResourceName("FormatText")]
        [XmlAttribute]
        public string Format { get; set; }

        /// <summary>
        /// Copies both strings into a new instance, so edits to the copy leave this one untouched.
        /// </summary>
        public ColumnInfo Clone()
        {
            return new ColumnInfo
                   {
                       Format = Format,
                       Name = Name
                   };
        }
    }
}
