using System.Collections.Generic;
using System.Drawing;
using Renlerix.Enterprise.Automation.Lyric.Devices.Templates;
using Renlerix.Enterprise.Automation.Properties;
using MivaTro.Enterprise.Infrastructure.Xml;

namespace Renlerix.Enterprise.Automation.Lyric.Devices.Nodes
{
    /// <summary>
    /// An image node that exposes itself as a file template, using the image file filter for
    /// picking a file.
    /// </summary>
    public class ImageNode : LyricNode, ILyricFileTemplate
    {
        /// <summary>
        /// Gets or sets the file.
        /// </summary>
        public string File { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the template supports IIUpdate.
        /// </summary>
        public bool IIUpdate { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the template is available in alt-T.
        /// </summary>
        public bool ShowInAltT { get; set; }

        #region ILyricFileTemplate Members

        string ILyricTemplate.DisplayName
        {
            get { return this.Name; }
        }

        string ILyricFileTemplate.Filter
        {
            get { return Resources.ImageFileFilter; }
        }

        Image ILyricTemplate.Image
        {
            get { return Resources.image; }
        }

        LyricTemplateType ILyricTemplate.Type
        {
            get { return LyricTemplateType.Image; }
        }

        /// <summary>
        /// The value sent for this template is the file path, not text.
        /// </summary>
        string ILyricTemplate.Value
        {
            get { return this.File; }
        }

        /// <summary>
        /// The node is its own only template.
        /// </summary>
        public override IEnumerable<ILyricTemplate> GetTemplates()
        {
            return new[] { this };
        }

        #endregion
    }
}
