using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.UserInterface.ColorPicker;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.ColorPickerStyled
{
    using Resources = MivaTro.Enterprise.Infrastructure.Properties.Resources;

    /// <summary>
    /// Colour picker laid out like the forms designer's: a Web tab with the named colours, a System
    /// tab with the system colours, and a button for any other colour. A click on a colour, or
    /// Enter, picks it and raises SelectedColorChanged.
    /// </summary>
    public class DesignerColorPickerControl : UserControl
    {
        private readonly TabControl tabControl;
        private readonly ColorListView webListView;
        private readonly ColorListView systemListView;
        private Color selectedColor;

        public DesignerColorPickerControl()
        {
            var knownColors = Enum.GetValues(typeof(KnownColor)).Cast<KnownColor>().Select(Color.FromKnownColor).ToList();
            webListView = CreateListView(knownColors.Where(color => !color.IsSystemColor));
            systemListView = CreateListView(knownColors.Where(color => color.IsSystemColor));

            tabControl = new TabControl { Dock = DockStyle.Fill };
            tabControl.TabPages.Add(CreateTabPage("Web", webListView));
            tabControl.TabPages.Add(CreateTabPage("System", systemListView));

            var otherButton = new Button { Text = "Other...", Dock = DockStyle.Bottom };
            otherButton.Click += OtherButtonClick;

            Controls.Add(tabControl);
            Controls.Add(otherButton);
        }

        public event Action<Color> SelectedColorChanged;

        public event Action ColorDialogLaunched;

        /// <summary>
        /// Setting it selects the colour in its tab, the System tab for a system colour, and brings
        /// that tab to the front; it raises no event.
        /// </summary>
        public Color SelectedColor
        {
            get { return selectedColor; }
            set
            {
                selectedColor = value;

                ColorListView listView = value.IsSystemColor ? systemListView : webListView;
                if (listView.SelectColor(value))
                    tabControl.SelectedTab = listView.Parent as TabPage;
            }
        }

        /// <summary>
        /// With compareArgb the colours match when their ARGB values do, so Color.Red equals
        /// Color.FromArgb(255, 0, 0); without it Color's own equality, which also compares names,
        /// decides.
        /// </summary>
        public static bool Equals(Color first, Color second, bool compareArgb)
        {
            return compareArgb ? first.ToArgb() == second.ToArgb() : first == second;
        }

        private ColorListView CreateListView(IEnumerable<Color> colors)
        {
            var listView = new ColorListView { Dock = DockStyle.Fill, MultiSelect = false };
            listView.Items.AddRange(colors.Select(color => new ListViewItem(color.Name) { Tag = color }).ToArray());
            listView.Resize += (sender, e) => listView.Columns[0].Width = listView.ClientSize.Width;
            listView.MouseClick += (sender, e) => PickSelectedColor(listView);
            listView.KeyDown += (sender, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                    PickSelectedColor(listView);
            };
            return listView;
        }

        private static TabPage CreateTabPage(string text, Control control)
        {
            var tabPage = new TabPage(text);
            tabPage.Controls.Add(control);
            return tabPage;
        }

        private void PickSelectedColor(ColorListView listView)
        {
            if (listView.SelectedItems.Count == 0)
                return;

            OnSelectedColorChanged((Color)listView.SelectedItems[0].Tag);
        }

        private void OnSelectedColorChanged(Color color)
        {
            selectedColor = color;

            if (SelectedColorChanged != null)
                SelectedColorChanged(color);
        }

        /// <summary>
        /// ColorDialogLaunched comes first, so a pop-up holding this control can hide before the
        /// dialog opens. The dialog's swatches are saved whichever button closes it.
        /// </summary>
        private void OtherButtonClick(object sender, EventArgs e)
        {
            if (ColorDialogLaunched != null)
                ColorDialogLaunched();

            using (var form = new Form())
            {
                var colorPanel = new ColorPanel { CurrentColor = SelectedColor };
                var okButton = new Button { Text = Resources.OkText, DialogResult = DialogResult.OK };
                var cancelButton = new Button { Text = Resources.CancelText, DialogResult = DialogResult.Cancel };
                var buttonPanel = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Dock = DockStyle.Bottom };
                buttonPanel.Controls.AddRange(new Control[] { cancelButton, okButton });

                form.Controls.Add(colorPanel);
                form.Controls.Add(buttonPanel);
                form.AcceptButton = okButton;
                form.CancelButton = cancelButton;
                form.AutoSize = true;
                form.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MaximizeBox = false;
                form.MinimizeBox = false;
                form.ShowInTaskbar = false;
                form.StartPosition = FormStartPosition.CenterScreen;

                DialogResult result = form.ShowDialog(this);
                colorPanel.SaveColors();

                if (result == DialogResult.OK)
                    OnSelectedColorChanged(colorPanel.CurrentColor);
            }
        }
    }
}
