/*
 * Editor page for the accounts options that hosts an accounts view. The view gets the application
 * controller directly, and when an item is removed from it the shared NeedsRefreshing flag is set,
 * so the options controller refreshes all pages once the changes are applied.
 */
using System;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.Options;
using Renlerix.Enterprise.SocialMedia.Common.Helpers;
using Renlerix.Enterprise.SocialMedia.UserInterface.Helpers;
using Renlerix.Enterprise.SocialMedia.Workers;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.GlobalOptions
{
    public partial class AccountsOptionsControl : UserControl, IControlledOptionsEditor
    {
        private AccountsOptions options;

        public AccountsOptionsControl()
        {
            InitializeComponent();
            Font = ApplicationFont.Font;

            // Turns off the checkboxes that the designer turned on; this line runs after
            // InitializeComponent, so its value is the one that holds.
            accountsView1.Checkboxes = false;
            accountsView1.ItemRemovedEventHandler += ItemRemovedEventHandler;
        }

        public IOptions Options
        {
            get { return options; }
            set
            {
                // A value of any other options type is ignored, which leaves the current options
                // and the view unchanged.
                if (value is AccountsOptions)
                {
                    options = (value as AccountsOptions);
                    UpdateControls();
                }
            }
        }

        public void InjectController(ApplicationController controller)
        {
            accountsView1.InitController = controller;
        }

        private void ItemRemovedEventHandler(object sender, EventArgs e)
        {
            GlobalOptionsEditorFormController.NeedsRefreshing = true;
        }

        private void UpdateControls()
        {
            accountsView1.RefreshView();
        }
    }
}
