/*
 * Editor page for search options that hosts a search token view. Renaming or removing tokens in
 * the view sets the shared NeedsRefreshing flag, so the options controller refreshes all pages
 * after the changes are applied. Assigning a SearchOptions refreshes the view, while any other
 * options type is ignored.
 */
using System;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.Options;
using Renlerix.Enterprise.SocialMedia.Common.Helpers;
using Renlerix.Enterprise.SocialMedia.UserInterface.Helpers;
using Renlerix.Enterprise.SocialMedia.UserInterface.SearchTokens;
using Renlerix.Enterprise.SocialMedia.Workers;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.GlobalOptions
{
    public partial class SearchOptionsControl : UserControl, IControlledOptionsEditor
    {
        private SearchOptions options;

        public SearchOptionsControl()
        {
            InitializeComponent();
            Font = ApplicationFont.Font;

            // Both handlers only set the flag and read nothing from their arguments.
            searchTokenView1.SearchTokensRemoved += OnSearchTokensRemoved;
            searchTokenView1.SearchTokenRenamed += OnSearchTokenRenamed;
        }

        public IOptions Options
        {
            get { return options; }
            set
            {
                if (value is SearchOptions)
                {
                    options = (value as SearchOptions);
                    UpdateControls();
                }
            }
        }

        public void InjectController(ApplicationController controller)
        {
            // The view gets the controller directly; this control keeps no reference to it.
            searchTokenView1.InitController = controller;
        }

        private void OnSearchTokenRenamed(object sender, SearchTokenRenamedEventArgs e)
        {
            GlobalOptionsEditorFormController.NeedsRefreshing = true;
        }

        private void OnSearchTokensRemoved(object sender, EventArgs e)
        {
            GlobalOptionsEditorFormController.NeedsRefreshing = true;
        }

        private void UpdateControls()
        {
            searchTokenView1.RefreshView();
        }
    }
}
