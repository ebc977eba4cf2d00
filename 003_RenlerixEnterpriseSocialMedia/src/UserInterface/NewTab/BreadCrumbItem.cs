/*
 * A breadcrumb entry showing an image and a title, which is enabled only once visited and bold
 * while it is the current step.
 */
using System.Drawing;
using System.Windows.Forms;
using Renlerix.Enterprise.SocialMedia.Common.Helpers;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.NewTab
{
    public partial class BreadCrumbItem : UserControl
    {
        public BreadCrumbItem()
        {
            InitializeComponent();
        }

        public void SetItem(Image image, string title)
        {
            pictureBox1.Image = image;
            nameLabel.Text = title;
        }

        /// <summary>
        /// Not-yet-visited steps are disabled, and only the current step uses the bold application
        /// font.
        /// </summary>
        public void Toggle(bool visited, bool current)
        {
            Enabled = visited;
            nameLabel.Font = current ? ApplicationFont.BoldFont : ApplicationFont.Font;
        }
    }
}
