/*
 * List of templates filled from XML. ReadProperties clears the list, then reads each child named
 * "Template" as the type given to the constructor, keeping only results that implement
 * ILyricTemplate.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using MivaTro.Enterprise.Infrastructure.Xml;

namespace Renlerix.Enterprise.Automation.Lyric.Devices.Templates
{
    public class TextTemplateList : List<ILyricTemplate>, IXmlPropertyReader
    {
        private readonly XmlType templateXmlType;
        private System.Type templateType;

        public TextTemplateList(System.Type templateType)
        {
            this.templateType = templateType;
            // The XML type is resolved once here and reused for every child read.
            this.templateXmlType = templateType.GetXmlType();
        }

        public void ReadProperties(XmlType type, XmlTypeNode node)
        {
            this.Clear();
            foreach (XmlTypeNode template in node.ChildNodes)
            {
                // Children with any other name are skipped, and the name check is case-sensitive.
                if (template.Name == "Template")
                {
                    object value = templateXmlType.ReadObject(template);
                    if (value is ILyricTemplate)
                    {
                        this.Add((ILyricTemplate)value);
                    }
                }
            }
        }
    }
}
