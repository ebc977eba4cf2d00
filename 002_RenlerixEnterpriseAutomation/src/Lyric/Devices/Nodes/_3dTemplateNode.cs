using System.Collections.Generic;
using System.Drawing;
using Renlerix.Enterprise.Automation.Lyric.Devices.Templates;
using Renlerix.Enterprise.Automation.Properties;
using MivaTro.Enterprise.Infrastructure.Attributes;
using MivaTro.Enterprise.Infrastructure.Xml;

namespace Renlerix.Enterprise.Automation.Lyric.Devices.Nodes
{
    /// <summary>
    /// A 3D template node that is itself the only template it exposes, with its text as the value
    /// to fill.
    /// </summary>
    public class _3dTemplateNode : LyricNode, ILyricTemplate
    {
        /// <summary>
        /// Gets or sets a value indicating whether the template supports IIUpdate.
        /// </summary>
        public bool IIUpdate { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the template is available in alt-T.
        /// </summary>
        public bool ShowInAltT { get; set; }

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        public string Text { get; set; }

        #region ILyricTemplate Members

        /// <summary>
        /// Unlike the 2D template, there is no fallback here, so a node with no name gives a null
        /// display name.
        /// </summary>
        string ILyricTemplate.DisplayName
        {
            get { return this.Name; }
        }

        Image ILyricTemplate.Image
        {
            get { return Resources.font_3d; }
        }

        LyricTemplateType ILyricTemplate.Type
        {
            get { return LyricTemplateType._3dTemplate; }
        }

        string ILyricTemplate.Value
        {
            get { return this.Text; }
        }

        /// <summary>
        /// Returns a single-item array holding this node, so the node is both a container and its
        /// own template.
        /// </summary>
        public override IEnumerable<ILyricTemplate> GetTemplates()
        {
            return new[] { this };
        }

        #endregion
    }
}
