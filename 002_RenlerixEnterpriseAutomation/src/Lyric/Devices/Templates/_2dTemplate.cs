/*
 * Text template with an integer Id, an optional name and text. Value returns the text, and the
 * display name falls back to the Id when no name is set.
 */
using System.Drawing;
using Renlerix.Enterprise.Automation.Properties;
using MivaTro.Enterprise.Infrastructure.Attributes;

namespace Renlerix.Enterprise.Automation.Lyric.Devices.Templates
{
    public class _2dTemplate : ILyricTemplate
    {
        #region ILyricTemplate Members

        public string DisplayName
        {
            get
            {
                // Example: a null or empty Name with Id 7 gives "7", while Name "Headline" gives
                // "Headline".
                if (string.IsNullOrEmpty(Name))
                {
                    return Id.ToString();
                }

                return Name;
            }
        }

        public bool IIUpdate { get; set; }

        public int Id { get; set; }

        public Image Image
        {
            get { return Resources.font; }
        }

        public string Name { get; set; }

        public bool ShowInAltT { get; set; }

        public string Text { get; set; }

        public LyricTemplateType Type
        {
            get { return LyricTemplateType._2dTemplate; }
        }

        public string Value
        {
            get { return Text; }
        }

        #endregion
    }
}
