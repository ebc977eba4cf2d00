using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.Drawing;
using MivaTro.Enterprise.Infrastructure.Extensions;
using MivaTro.Enterprise.Infrastructure.Options;
using Renlerix.Enterprise.SocialMedia.Workers;

namespace Renlerix.Enterprise.SocialMedia.UserInterface
{
    /// <summary>
    /// Shows one editor page per option in a list on the left. The editors are created once by
    /// InitializeOptions; each OptionsList assignment hands them the options to edit.
    /// </summary>
    public partial class OptionsEditorForm : Form
    {
        private readonly Dictionary<string, Control> editors;
        private IOptionsList optionsList;

        public OptionsEditorForm()
        {
            InitializeComponent();
            editors = new Dictionary<string, Control>();
        }

        public event EventHandler ApplyChanges;

        /// <summary>
        /// The setter gives each option to the editor created for the option of the same Name.
        /// </summary>
        public IOptionsList OptionsList
        {
            get { return optionsList; }
            set
            {
                optionsList = value;

                foreach (IOptions option in optionsList.List)
                {
                    if (editors.ContainsKey(option.Name))
                    {
                        ((IOptionsEditor)editors[option.Name]).Options = option;
                    }
                }
            }
        }

        public bool ShowApplyButton
        {
            get { return applyButton.Visible; }
            set { applyButton.Visible = value; }
        }

        /// <summary>
        /// The first editor of type T, or null.
        /// </summary>
        public T GetEditor<T>() where T : class
        {
            return editors.Values.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Creates one hidden, docked editor for each option whose EditorType is a Control and an
        /// IOptionsEditor, and selects the first. Options are not assigned here.
        /// </summary>
        public void InitializeOptions(IOptionsList list)
        {
            editors.Clear();
            centerPanel.Controls.Clear();
            menuListBox.Items.Clear();
            SuspendLayout();

            Text = list.Name;
            ShowIcon = list.Icon != null;
            if (ShowIcon)
            {
                Icon = list.Icon;
            }

            foreach (IOptions option in list.List)
            {
                Type editorType = option.EditorType;

                if (typeof(IOptionsEditor).IsAssignableFrom(editorType) && typeof(Control).IsAssignableFrom(editorType))
                {
                    var control = (Control)Activator.CreateInstance(editorType);
                    control.Dock = DockStyle.Fill;
                    control.Visible = false;
                    centerPanel.Controls.Add(control);

                    menuListBox.Items.Add(option);

                    editors[option.Name] = control;
                }
            }

            ResumeLayout(false);

            if (menuListBox.Items.Count > 0)
            {
                menuListBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Must run before OptionsList is set; editors that need no controller are skipped.
        /// </summary>
        public void InjectController(ApplicationController controller)
        {
            foreach (IControlledOptionsEditor editor in editors.Values.OfType<IControlledOptionsEditor>())
            {
                editor.InjectController(controller);
            }
        }

        /// <summary>
        /// The match ignores case. An unknown name leaves the current selection unchanged.
        /// </summary>
        public void SelectOption(string optionName)
        {
            IOptions option = menuListBox.Items.OfType<IOptions>().FirstOrDefault(i => i.Name.EqualsIgnoreCase(optionName));

            if (option != null)
            {
                menuListBox.SelectedItem = option;
            }
        }

        private void MenuListBoxDrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0) return;

            var option = (IOptions)menuListBox.Items[e.Index];
            bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
            Color backColor = selected ? SystemColors.Highlight : SystemColors.Window;
            Color foreColor = selected ? SystemColors.HighlightText : SystemColors.WindowText;

            using (var brush = new SolidBrush(backColor))
            {
                e.Graphics.FillRectangle(brush, e.Bounds);
            }

            // A 2 px margin on the left, then the image, then 2 px before the text.
            int offset = 2;
            e.Graphics.DrawImage(option.Image, e.Bounds, ref offset);
            offset += 2;

            e.Graphics.DrawText(option.Name, Font, e.Bounds, offset, foreColor, backColor);
        }

        private void MenuListBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            var option = menuListBox.SelectedItem as IOptions;
            if (option == null) return;

            foreach (KeyValuePair<string, Control> editor in editors)
            {
                editor.Value.Visible = editor.Key == option.Name;
            }
            // Under Mono a page that was scrolled when it was hidden comes back at its top without
            // its scroll bars; one more layout gives them back.
            editors[option.Name].PerformLayout();
        }

        private void ApplyButtonClick(object sender, EventArgs e)
        {
            if (ApplyChanges != null)
            {
                ApplyChanges(this, EventArgs.Empty);
            }
        }
    }
}
