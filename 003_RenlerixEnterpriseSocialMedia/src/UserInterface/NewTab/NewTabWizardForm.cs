/*
 * Hosts each page as a fill-docked, hidden child of contentPanel and makes only the current one
 * visible. current is the index shown and lastVisited is the furthest index reached. Together they
 * decide how each crumb is toggled and which buttons are enabled. Finish sets DialogResult to OK,
 * which closes the modal form and lets the controller read the pages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Renlerix.Enterprise.SocialMedia.Common.Helpers;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.NewTab
{
    /// <summary>
    /// Steps through the wizard pages one at a time, with a bread crumb per page on the left. Next
    /// and Finish go on only when the shown page validates.
    /// </summary>
    public partial class NewTabWizardForm : Form
    {
        private readonly IList<INewTabWizardPage> pages;
        private readonly IList<BreadCrumbItem> crumbs;
        private int current;
        /// <summary>
        /// Only ever grows: after visiting pages 0, 1 and 2 and going back to 1, crumbs 0 to 2 stay
        /// marked as reached, with 1 marked as current.
        /// </summary>
        private int lastVisited;

        public NewTabWizardForm(IList<INewTabWizardPage> pages)
        {
            InitializeComponent();
            Font = ApplicationFont.Font;

            this.pages = pages;
            crumbs = new List<BreadCrumbItem>();

            foreach (var page in pages)
            {
                // PageControl must be a Control here and, for ValidateCurrentPage, a
                // ContainerControl.
                var control = (Control)page.PageControl;
                control.Dock = DockStyle.Fill;
                control.Visible = false;
                contentPanel.Controls.Add(control);

                var crumb = new BreadCrumbItem {Dock = DockStyle.Top};
                crumb.SetItem(page.PageImage, page.PageName);
                crumbs.Add(crumb);
            }

            // Top-docked controls stack from the last added, so the crumbs go in reversed.
            crumbPanel.Controls.AddRange(crumbs.Reverse().Cast<Control>().ToArray());

            ShowPage(0);
        }

        private void ShowPage(int index)
        {
            current = index;
            // Math.Max keeps the furthest page reached when moving backwards.
            lastVisited = Math.Max(lastVisited, index);

            for (int i = 0; i < pages.Count; i++)
            {
                ((Control)pages[i].PageControl).Visible = i == index;
                crumbs[i].Toggle(i <= lastVisited, i == index);
            }

            // With one page, Next and Back are disabled and only Finish is enabled. With four
            // pages, Finish is enabled only at index 3.
            backButton.Enabled = index > 0;
            nextButton.Enabled = index < pages.Count - 1;
            finishButton.Enabled = index == pages.Count - 1;
        }

        private bool ValidateCurrentPage()
        {
            // ValidateChildren runs the Validating handlers of the page's controls and returns
            // false if any of them cancels.
            return ((ContainerControl)pages[current].PageControl).ValidateChildren();
        }

        private void BackButtonClick(object sender, EventArgs e)
        {
            // No validation here, and the designer clears CausesValidation on Back, so the user
            // can leave a page that is still invalid.
            ShowPage(current - 1);
        }

        private void NextButtonClick(object sender, EventArgs e)
        {
            if (ValidateCurrentPage())
            {
                ShowPage(current + 1);
            }
        }

        private void FinishButtonClick(object sender, EventArgs e)
        {
            if (ValidateCurrentPage())
            {
                // Setting DialogResult on a modal form closes it, and ShowDialog returns this
                // value.
                DialogResult = DialogResult.OK;
            }
        }
    }
}
