/*
 * Edits the TimeOnAir list of a PlaybackOptions object directly. Assigning Options shows that list
 * in the ListViewEditor. The add and remove handlers change the list and then call SetList again
 * to redraw it. defaultSeconds gives the seconds of new rows; it is taken from SecondsPerPage on
 * assignment and replaced by UpdateDefault. Options must be set before either button is clicked,
 * because both handlers dereference options.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.UserInterface.PopupMenu;
using Renlerix.Enterprise.SocialMedia.Common.Helpers;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Properties;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.TabOptions
{
    /// <summary>
    /// Popup that edits the time-on-air table of the playback options in place: one row per
    /// character-count threshold with its seconds on air.
    /// </summary>
    public class TimeOnAirPopupControl : PopupMenuControlBase
    {
        private PlaybackOptions options;
        private int defaultSeconds;
        private ToolStrip toolStrip;
        private ToolStripButton addButton;
        private ToolStripButton removeButton;
        private MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor.ListViewEditor listViewEditor;

        public TimeOnAirPopupControl()
        {
            InitializeComponent();
            Font = ApplicationFont.Font;
            // Used only until Options or UpdateDefault replaces it.
            defaultSeconds = 5;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PlaybackOptions Options
        {
            get { return options; }
            set
            {
                // A null value throws at the next line, before the list is bound.
                options = value;
                defaultSeconds = options.SecondsPerPage;
                listViewEditor.SetList(options.TimeOnAir);
            }
        }

        /// <summary>
        /// Seconds given to rows added from now on; follows the page duration.
        /// </summary>
        public void UpdateDefault(int seconds)
        {
            defaultSeconds = seconds;
        }

        /// <summary>
        /// A new row starts 50 characters above the largest threshold, or at 50 in an empty table.
        /// </summary>
        private void AddButtonClick(object sender, EventArgs e)
        {
            // Example: with thresholds of 50 and 120, the new row gets 170 characters.
            int characters = options.TimeOnAir.Count == 0 ? 50 : options.TimeOnAir.Max(t => t.NumberOfCharacters) + 50;
            options.TimeOnAir.Add(new TimeOnAir {NumberOfCharacters = characters, TimeInSeconds = defaultSeconds});
            listViewEditor.SetList(options.TimeOnAir);
            listViewEditor.FocusNewItem();
        }

        private void RemoveButtonClick(object sender, EventArgs e)
        {
            // Each row's Tag is its TimeOnAir object. Only the options list changes inside the
            // loop, so the selection being walked stays intact until SetList rebuilds the view
            // once at the end.
            foreach (var item in listViewEditor.SelectedItems.Cast<ListViewItem>())
            {
                options.TimeOnAir.Remove((TimeOnAir)item.Tag);
            }

            listViewEditor.SetList(options.TimeOnAir);
        }

        private void InitializeComponent()
        {
            toolStrip = new ToolStrip();
            addButton = new ToolStripButton();
            removeButton = new ToolStripButton();
            listViewEditor = new MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor.ListViewEditor();
            toolStrip.SuspendLayout();
            SuspendLayout();

            toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip.Items.AddRange(new ToolStripItem[] {addButton, removeButton});
            toolStrip.Name = "toolStrip";
            toolStrip.RenderMode = ToolStripRenderMode.System;

            addButton.Image = Resources.add2;
            addButton.Name = "addButton";
            addButton.Text = "Add";
            addButton.Click += AddButtonClick;

            removeButton.Image = Resources.delete_gray;
            removeButton.Name = "removeButton";
            removeButton.Text = "Remove";
            removeButton.Click += RemoveButtonClick;

            listViewEditor.Dock = DockStyle.Fill;
            listViewEditor.FullRowSelect = true;
            listViewEditor.Name = "listViewEditor";
            listViewEditor.OwnerDraw = true;
            listViewEditor.UseCompatibleStateImageBehavior = false;
            listViewEditor.View = View.Details;

            Controls.Add(listViewEditor);
            Controls.Add(toolStrip);
            Name = "TimeOnAirPopupControl";
            Size = new System.Drawing.Size(270, 180);
            toolStrip.ResumeLayout(false);
            toolStrip.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
