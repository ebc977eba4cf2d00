/*
 * Text window node whose templates are read from XML into a TextTemplateList. GetTemplates returns
 * that same list, so callers see the templates in the order they were read.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Renlerix.Enterprise.Automation.Lyric.Devices.Templates;

namespace Renlerix.Enterprise.Automation.Lyric.Devices.Nodes
{
    public class TextWindowNode : LyricNode
    {
        public TextWindowNode()
        {
            // Passing _2dTemplate makes each "Template" child be read as that class.
            this.Templates = new TextTemplateList(typeof(_2dTemplate));
        }

        [XmlElement]
        public TextTemplateList Templates { get; private set; }
 
        public override IEnumerable<ILyricTemplate> GetTemplates()
        {
            return this.Templates;
        }
    }
}
