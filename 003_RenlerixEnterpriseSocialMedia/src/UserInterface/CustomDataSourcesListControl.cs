/*
 * Keeps a stack of CustomDataSourceControl editors in panel1, one per data source. DataSources
 * reads the sources back from those editors and rebuilds them on set. The New button adds a blank
 * source and raises Added, and an editor's confirmed delete request removes it and raises Removed.
 * Loading through the setter raises neither event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.UserInterface;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Properties;

#pragma warning disable 1591

namespace Renlerix.Enterprise.SocialMedia.UserInterface
{
	public partial class CustomDataSourcesListControl : UserControl
    {
        public CustomDataSourcesListControl()
        {
            InitializeComponent();
            helpButtonWithToolTipToolStripItem1.InitializeToolTip(Resources.CustomDataSourceToolTipTitle, Resources.CustomDataSourceToolTipText);
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public event Action<CustomDataSource> Added;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public event Action<CustomDataSource> Removed;

        public List<CustomDataSource> DataSources
        {
            // Reads sources in panel child order; since Add moves each new editor to index 0,
            // setting [A, B, C] reads back as [C, B, A].
            get { return panel1.Controls.OfType<CustomDataSourceControl>()
                .Select(c => c.Source).ToList(); }
            set
            {
                // Old editors go first; a null list then throws at the foreach.
                panel1.Controls.Clear();
                foreach (CustomDataSource source in value)
                {
                    // Bulk loading skips scrolling, focusing and the Added event.
                    Add(source, false);
                }
            }
        }

        private void Add(CustomDataSource source, bool focus)
        {
            CustomDataSourceControl control = new CustomDataSourceControl(source);
            control.RequestDelete += OnDeleteDataSource;
            control.Dock = DockStyle.Top;
            panel1.Controls.Add(control);

            // reverse the order to make the newest item the top one
            panel1.Controls.SetChildIndex(control, 0);

            // focus the control for usability
            if (focus)
            {
                // Scrolls first so the name box that gets focus is visible.
                panel1.ScrollControlIntoView(control);
                control.FocusNameTextBox();
            }
        }

        private void OnNewClick(object sender, EventArgs e)
        {
            CustomDataSource source = new CustomDataSource();
            Add(source, true);

            // Raised after the editor is in the panel, so handlers already see the new source in
            // DataSources.
            if (Added != null)
            {
                Added(source);
            }
        }

        private void OnDeleteDataSource(CustomDataSourceControl control)
        {
            // Unhooks before removal so the detached editor keeps no handler into this list; its
            // Source stays readable for Removed.
            control.RequestDelete -= OnDeleteDataSource;
            panel1.Controls.Remove(control);
            panel1.Invalidate();

            if (Removed != null)
            {
                Removed(control.Source);
            }
        }
    }
}

#pragma warning restore 1591
