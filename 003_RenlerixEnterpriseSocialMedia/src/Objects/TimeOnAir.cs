/*
 * An editable row that relates a number of characters to a time in seconds. Both values are
 * serialized as XML attributes and shown with numeric up-down editors.
 */
using System.Xml.Serialization;
using MivaTro.Enterprise.Infrastructure.Resources;
using MivaTro.Enterprise.Infrastructure.UserInterface.Attributes;
using MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor.SubItemEditors;

namespace Renlerix.Enterprise.SocialMedia.Objects
{
    public class TimeOnAir
    {
        [ColumnWidth(0)]
        public string Blank
        {
            get { return string.Empty; }
        }

        [ColumnWidth(130)]
        [SubItemEditor(typeof(NumericUpDownSubItemEditor))]
        [ResourceName("NumberOfCharactersText")]
        [XmlAttribute]
        public int NumberOfCharacters { get; set; }

        [ColumnWidth(120)]
        [SubItemEditor(typeof(NumericUpDownSubItemEditor))]
        [ResourceName("TimeInSecondsText")]
        [XmlAttribute]
        public int TimeInSeconds { get; set; }

        /// <summary>
        /// Copies both integers into a new instance, so editing the copy leaves the original
        /// unchanged.
        /// </summary>
        public TimeOnAir Clone()
        {
            return new TimeOnAir
                   {
                       NumberOfCharacters = NumberOfCharacters,
                       TimeInSeconds = TimeInSeconds
                   };
        }
    }
}
