using System.Collections.Generic;
using System.Drawing;
using Renlerix.Enterprise.Automation.Lyric.Devices.Templates;
using Renlerix.Enterprise.Automation.Properties;
using MivaTro.Enterprise.Infrastructure.Xml;

namespace Renlerix.Enterprise.Automation.Lyric.Devices.Nodes
{
    /// <summary>
    /// A movie node that exposes itself as a file template, using the movie file filter.
    /// </summary>
    public class MovieNode : LyricNode, ILyricFileTemplate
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
            get { return Resources.MovieFileFilter; }
        }

        Image ILyricTemplate.Image
        {
            get { return Resources.film; }
        }

        LyricTemplateType ILyricTemplate.Type
        {
            get { return LyricTemplateType.Movie; }
        }

        string ILyricTemplate.Value
        {
            // The value is the movie file path.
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
