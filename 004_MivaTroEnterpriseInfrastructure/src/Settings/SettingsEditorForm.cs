/*
 * Dialog that shows one editor control per settings group: a list on the left names the groups,
 * and the centre panel hosts the editors, one visible at a time. InitializeSettings has to run
 * first; it builds an editor from each group's EditorType and stores it under the group's Name.
 * The SettingsList setter then hands each matching ISettings object to its editor, so setting it
 * before InitializeSettings attaches nothing. Choosing a list item switches which editor is
 * visible by name, Apply raises ApplyChanges, and a close by the user hides the form with a Cancel
 * result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.Drawing;
using MivaTro.Enterprise.Infrastructure.Extensions;
using MivaTro.Enterprise.Infrastructure.Localization;
using MivaTro.Enterprise.Infrastructure.Resources;
using MivaTro.Enterprise.Infrastructure.Properties;

namespace MivaTro.Enterprise.Infrastructure.Settings
{
    public partial class SettingsEditorForm : Form
    {
        /// <summary>
        /// Maps a group's Name to its editor. A later group with the same Name replaces the earlier
        /// entry here, but both controls stay in the centre panel and both items stay in the list.
        /// </summary>
        private Dictionary<string, Control> editors;
        private ISettingsList settingsList;

        public SettingsEditorForm()
        {
            // Set before InitializeComponent, so controls created there that do not set their own
            // font inherit the message-box font.
            Font = SystemFonts.MessageBoxFont;

            InitializeComponent();

            editors = new Dictionary<string, Control>();

            okButton.Text = Properties.Resources.OkText;
            cancelButton.Text = Properties.Resources.CancelText;
            applyButton.Text = Properties.Resources.ApplyText;
        }

        public event EventHandler ApplyChanges;

        public ISettingsList SettingsList
        {
            get
            {
                return settingsList;
            }
            set
            {
                settingsList = value;

                foreach (ISettings o in settingsList.List)
                {
                    // Only groups that InitializeSettings gave an editor are matched. The cast
                    // relies on the check InitializeSettings made that each editor type implements
                    // ISettingsEditor.
                    if (editors.ContainsKey(o.Name))
                    {
                        (editors[o.Name] as ISettingsEditor).Settings = o;
                    }
                }
            }
        }

        public bool ShowApplyButton
        {
            get
            {
                return applyButton.Visible;
            }
            set
            {
                applyButton.Visible = value;
            }
        }

        public void InitializeSettings(ISettingsList settingsList)
        {
            editors.Clear();
            // Layout is suspended while editors are added and resumed below without an immediate
            // layout pass.
            SuspendLayout();

            Text = settingsList.Name;
            ShowIcon = settingsList.Icon != null;
            if (ShowIcon)
            {
                Icon = settingsList.Icon;
            }

            foreach (ISettingsBase settings in settingsList.List.OfType<ISettingsBase>())
            {

                Type editorType = settings.EditorType;

                // A null EditorType, which is the SettingsBase default, fails IsAssignableFrom, so
                // such a group gets no editor and no list entry. A type that passes must have a
                // public parameterless constructor for Activator.CreateInstance.
                if (typeof(ISettingsEditor).IsAssignableFrom(editorType) && typeof(Control).IsAssignableFrom(editorType))
                {
                    Control control = Activator.CreateInstance(editorType) as Control;
                    control.Dock = DockStyle.Fill;
                    // Each editor starts hidden; menuListBox_SelectedValueChanged decides which
                    // one is shown.
                    control.Visible = false;
                    centerPanel.Controls.Add(control);

                    menuListBox.Items.Add(settings);

                    editors[settings.Name] = control;
                }
            }

            ResumeLayout(false);

            if (menuListBox.Items.Count > 0)
            {
                // Selecting the first item raises SelectedValueChanged, which makes that group's
                // editor visible.
                menuListBox.SelectedItem = menuListBox.Items[0];
            }

            AssemblyLocalization.SetRightToLeft(this);
        }

        private void menuToolStripButton_Click(object sender, EventArgs e)
        {
            foreach (ToolStripButton button in menuToolStrip.Items)
            {
                // Only the clicked button's editor is shown and checked. Each button's Text is
                // used as the key into editors, so buttons must carry the group Name as their
                // text.
                bool visible = button == sender;

                editors[button.Text].Visible = visible;
                button.Checked = visible;
                titleToolStripLabel.Text = button.Text;
                titleToolStripLabel.Image = button.Image;
            }
        }

        private void SettingsEditorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only closes started by the user are cancelled and turned into hiding, so the same
            // form instance can be shown again. Closes from code or from system shutdown go ahead.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                DialogResult = DialogResult.Cancel;
                Visible = false;
            }
        }

        private void menuListBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            // DrawItem can report index -1, for example when the list is empty.
            if (e.Index < 0) return;

            ISettingsBase setting = menuListBox.Items[e.Index] as ISettingsBase;
            if (setting == null) return;

            Color backColor = SystemColors.Window;
            Color foreColor = SystemColors.WindowText;

            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                backColor = SystemColors.Highlight;
                foreColor = SystemColors.HighlightText;
                e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
            }
            else if ((e.State & DrawItemState.HotLight) == DrawItemState.HotLight)
            {
                backColor = SystemColors.HotTrack;
                e.Graphics.FillRectangle(SystemBrushes.HotTrack, e.Bounds);
            }
            else
            {
                e.Graphics.FillRectangle(SystemBrushes.Window, e.Bounds);
            }

            // The image starts 2 pixels in. DrawImage takes the offset by ref, and the text is
            // drawn 2 pixels past whatever value comes back.
            int offset = 2;
            e.Graphics.DrawImage(setting.Image, e.Bounds, ref offset);
            offset += 2;

            e.Graphics.DrawText(setting.DisplayName, this.Font, e.Bounds, offset, foreColor, backColor);
        }

        public void SelectSetting(string settingName)
        {
            // Names are matched without regard to case, and an unknown name leaves the current
            // selection unchanged.
            ISettings setting = menuListBox.Items.OfType<ISettings>().FirstOrDefault(i => i.Name.EqualsIgnoreCase(settingName));

            if (setting != null)
            {
                menuListBox.SelectedItem = setting;
            }
        }

        private void menuListBox_SelectedValueChanged(object sender, EventArgs e)
        {
            ISettings setting = menuListBox.SelectedItem as ISettings;
            if (setting == null) return;

            foreach (string settingName in editors.Keys)
            {
                Control control = editors[settingName];

                // This comparison is an exact, case-sensitive match, unlike the one in
                // SelectSetting.
                bool visible = settingName == setting.Name;
                control.Visible = visible;
            }
        }

        private void OnApplyClicked(object sender, EventArgs args)
        {
            if (ApplyChanges != null)
            {
                ApplyChanges(this, EventArgs.Empty);
            }
        }
    }
}
