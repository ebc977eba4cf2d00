/*
 * Editor page for find/replace pairs. Assigning options replaces their pairs with fresh copies of
 * the pairs held by the controller's find/replace manager. Edits in the list therefore change only
 * these copies until the options controller applies them. Add and remove change options.Pairs and
 * then rebind the list view. The controller must be injected before Options is set, because
 * UpdateControls reads it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.Options;
using Renlerix.Enterprise.SocialMedia.Common.Helpers;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Properties;
using Renlerix.Enterprise.SocialMedia.UserInterface.Helpers;
using Renlerix.Enterprise.SocialMedia.Workers;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.GlobalOptions
{
    public partial class FindReplaceOptionsControl : UserControl, IControlledOptionsEditor
    {
        private ApplicationController applicationController;
        private FindReplaceOptions options;

        public FindReplaceOptionsControl()
        {
            InitializeComponent();
            Font = ApplicationFont.Font;
            toolStripLabel1.Font = ApplicationFont.BoldFont;
        }

        public IOptions Options
        {
            get { return options; }
            set
            {
                if (value is FindReplaceOptions)
                {
                    options = (value as FindReplaceOptions);
                    UpdateControls();
                }
            }
        }

        public void InjectController(ApplicationController controller)
        {
            applicationController = controller;
        }

        private void AddButtonClick(object sender, EventArgs e)
        {
            // Set before the pair is added so that the options controller refreshes all pages when
            // these changes are applied.
            GlobalOptionsEditorFormController.NeedsRefreshing = true;

            // Defaults for the find replace
            var findReplacePair = new FindReplacePair
            {
                Find = Resources.FindThis,
                Replace = Resources.ReplaceWith
            };

            // Add to list
            options.Pairs.Add(findReplacePair);
            filterListView.SetList(options.Pairs);
            filterListView.FocusNewItem();
        }

        /// <summary>
        /// Create copies of the specified find/replace pairs.
        /// </summary>
        /// <param name="items">The pairs to copy</param>
        private IList<FindReplacePair> CloneItems(IEnumerable<FindReplacePair> items)
        {
            // Each item becomes a new object, so editing a row cannot alter the objects that were
            // passed in.
            return items.Select(item => new FindReplacePair
            {
                Find = item.Find,
                Replace = item.Replace
            }).ToList();
        }

        private void RemoveButtonClick(object sender, EventArgs e)
        {
            // Loop thru the item selected and remove them
            foreach (var listItem in filterListView.SelectedItems.Cast<ListViewItem>())
            {
                var findReplacePair = (FindReplacePair) listItem.Tag;
                // Removal changes only options.Pairs; the manager keeps its own pairs until the
                // options are applied.
                options.Pairs.Remove(findReplacePair);
            }

            // Refresh the list
            filterListView.SetList(options.Pairs);
        }

        private void UpdateControls()
        {
            // options is never null here, because the setter assigns it before it calls this
            // method.
            options.Pairs = CloneItems(applicationController.FindReplaceManager.GetCopyOfAll());
            filterListView.SetList(options.Pairs);
        }
    }
}
