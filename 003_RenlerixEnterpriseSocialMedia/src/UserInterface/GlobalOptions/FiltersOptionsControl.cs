/*
 * Edits the filter word list of a FiltersOptions object in a ListView. InjectController must run
 * before Options is assigned, because assigning Options replaces Words with copies of the words
 * from the controller's FilterManager and fills the list from them. Each ListViewItem keeps its
 * FilterWord in Tag, so adding, renaming, removing, importing and clearing change the list view
 * and options.Words together. Each accepted change sets
 * GlobalOptionsEditorFormController.NeedsRefreshing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.Options;
using MivaTro.Enterprise.Infrastructure.UserInterface;
using Renlerix.Enterprise.SocialMedia.Common.Helpers;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Properties;
using Renlerix.Enterprise.SocialMedia.Workers;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.GlobalOptions
{
    public partial class FiltersOptionsControl : UserControl, IControlledOptionsEditor
    {
        #region Fields

        private ApplicationController applicationController;
        private FiltersOptions options;

        #endregion

        #region Constructors

        public FiltersOptionsControl()
        {
            InitializeComponent();
            Font = ApplicationFont.Font;
            toolStripLabel1.Font = ApplicationFont.BoldFont;
        }

        #endregion

        #region Properties

        public IOptions Options
        {
            get { return options; }
            set
            {
                if (value is FiltersOptions)
                {
                    options = value as FiltersOptions;
                    UpdateControls();
                }
            }
        }

        #endregion

        public void InjectController(ApplicationController controller)
        {
            applicationController = controller;
        }

        #region Event Handlers

        private void AddButtonClick(object sender, EventArgs e)
        {
            AddItem(Resources.FilterThis, true);
        }

        /// <summary>
        /// Creates a new word, appends it to options.Words and then shows it. When edit is true,
        /// the label goes straight into edit mode so the user can overwrite the placeholder text.
        /// </summary>
        private void AddItem(string text, bool edit)
        {
            var fw = new FilterWord
                         {
                             Word = text
                         };
            options.Words.Add(fw);
            AddItem(fw, edit);
        }

        /// <summary>
        /// Only adds the view item, so the caller must make sure the word is already in
        /// options.Words. UpdateControls relies on this, which means loading the list also sets
        /// NeedsRefreshing.
        /// </summary>
        private void AddItem(FilterWord word, bool edit)
        {
            GlobalOptionsEditorFormController.NeedsRefreshing = true;
            var item = new ListViewItem(word.Word)
                           {
                               Tag = word
                           };
            listView1.Items.Add(item);
            if (edit)
            {
                item.BeginEdit();
            }
        }

        /// <summary>
        /// Builds new FilterWord objects that copy only Word, so edits made in this control change
        /// these new objects and not the ones passed in.
        /// </summary>
        private IList<FilterWord> CloneItems(IEnumerable<FilterWord> items)
        {
            return items.Select(item => new FilterWord
                                          {
                                              Word = item.Word
                                          }).ToList();
        }

        /// <summary>
        /// A null or empty label, as when the edit is cancelled or the text is cleared, cancels the
        /// edit: the item keeps its old text and the word is unchanged. Otherwise the word held in
        /// the item's Tag takes the new text.
        /// </summary>
        private void ListView1AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            if (string.IsNullOrEmpty(e.Label))
            {
                e.CancelEdit = true;
                return;
            }
            GlobalOptionsEditorFormController.NeedsRefreshing = true;
            var word = (FilterWord)listView1.Items[e.Item].Tag;
            word.Word = e.Label;
        }


        private void RemoveButtonClick(object sender, EventArgs e)
        {
            GlobalOptionsEditorFormController.NeedsRefreshing = true;
            // The selection is copied to a list first, because removing items from the ListView
            // also changes SelectedItems while it is being enumerated.
            foreach (ListViewItem item in listView1.SelectedItems.Cast<ListViewItem>().ToList())
            {
                var word = item.Tag as FilterWord;
                // Removes the same FilterWord that the item's Tag holds from options.Words.
                options.Words.Remove(word);
                listView1.Items.Remove(item);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Calls into applicationController, so this fails if Options is assigned before
        /// InjectController.
        /// </summary>
        private void UpdateControls()
        {
            options.Words = CloneItems(applicationController.FilterManager.GetCopyOfAll());
            listView1.Items.Clear();
            foreach (FilterWord word in options.Words)
            {
                AddItem(word, false);
            }
        }

        private void OnImportClick(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    // ReadAllLines reads the whole file before any word is added, so an unreadable
                    // file adds nothing and ends in the warning below. Lines are not trimmed:
                    // empty lines are skipped, but a line of spaces becomes a word, and repeated
                    // lines become repeated entries.
                    var newWords = File.ReadAllLines(openFileDialog1.FileName);
                    foreach (string newWord in newWords)
                    {
                        if (string.IsNullOrEmpty(newWord))
                        {
                            continue;
                        }
                        AddItem(newWord, false);
                    }
                }
                catch (Exception ex)
                {
                    // The exception message follows the localized format text after a single
                    // space.
                    MessageBoxFactory.Show(
                        this, 
                        string.Format(Resources.ImportFailedFormat + " {0}", ex.Message), 
                        Resources.ImportFailedTitle, 
                        MessageBoxButtons.OK, 
                        MessageBoxIcon.Warning);
                }
            }
        }

        private void OnClearButtonClick(object sender, EventArgs e)
        {
            var result = MessageBoxFactory.Show(
                this, 
                Resources.ClearEntireListText, 
                Resources.ClearQuestionText, 
                MessageBoxButtons.YesNo, 
                MessageBoxIcon.Question);
            // Any answer other than Yes leaves both the list view and options.Words untouched.
            if (result != DialogResult.Yes)
            {
                return;
            }
            GlobalOptionsEditorFormController.NeedsRefreshing = true;
            listView1.Items.Clear();
            options.Words.Clear();
        }
        #endregion
    }
}
