/*
 * Base node holding a name and a type string. GetTemplates yields nothing here, and subclasses
 * override it to expose their own templates.
 */
using Renlerix.Enterprise.Automation.Lyric.Devices.Templates;
using System.Collections.Generic;
using System.Linq;

namespace Renlerix.Enterprise.Automation.Lyric.Devices.Nodes
{
    public class LyricNode
    {
        public string Name { get; set; }

        public string Type { get; set; }

        public virtual IEnumerable<ILyricTemplate> GetTemplates()
        {
            return Enumerable.Empty<ILyricTemplate>();
        }
    }
}
