using System;
using System.Linq;
using System.Windows.Forms;
using Renlerix.Enterprise.SocialMedia.Common.Helpers;
using Renlerix.Enterprise.SocialMedia.Workers;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.AccountAuthentication
{
    /// <summary>
    /// Lets the user pick one of the open tabs as a Shout Tab source.
    /// </summary>
    public partial class ShoutTabNameDialog : Form
    {
        public ShoutTabNameDialog(ApplicationController applicationController)
        {
            InitializeComponent();
            Font = ApplicationFont.Font;

            tabComboBox.Items.AddRange(applicationController.UserTabManager.Tabs.Select(t => (object)t.GeneralOptions.Username).ToArray());

            if (tabComboBox.Items.Count > 0)
            {
                tabComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The chosen tab's name, or null on cancel.
        /// </summary>
        public string PromptForCredentials()
        {
            return ShowDialog() == DialogResult.OK ? tabComboBox.SelectedItem as string : null;
        }
    }
}
