/*
 * Saves a window's state and size. Read is marked XmlIgnore, so it is never written to XML.
 */
namespace Renlerix.Enterprise.SocialMedia.Objects.Preservables
{
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    public class WindowInformationPreservable : IPreservable
    {
        public FormWindowState WindowState { get; set; }

        public Size WindowSize { get; set; }

        [XmlIgnore]
        public bool Read { get; set; }
    }
}
