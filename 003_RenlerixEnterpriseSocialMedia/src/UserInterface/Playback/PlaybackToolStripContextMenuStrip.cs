/*
 * Context menu with one checkable item per playback button type, letting the user show or hide the
 * buttons of the owning PlaybackToolStrip. Each item carries its PlaybackButtonType in Tag. A
 * click stores the new checked state in the current tab's PlaybackOptions.EnabledButtons, saves
 * the tab through the controller, and calls the matching visibility method with manual set to
 * true. UpdateButtons, run whenever the strip's Controller is set, copies check marks from the tab
 * settings and hides buttons the tab has turned off.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Properties;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.Playback
{
    public class PlaybackToolStripContextMenuStrip : ContextMenuStrip
    {
        /// <summary>
        /// Maps each type to the parent's visibility method, called as (show, manual).
        /// </summary>
        private readonly IDictionary<PlaybackButtonType, Action<bool, bool>> actions;
        /// <summary>
        /// Only the items added by AddItem, read by UpdateButtons to map back to button types.
        /// </summary>
        private readonly IList<ToolStripMenuItem> items;
        private readonly PlaybackToolStrip parent;

        public PlaybackToolStripContextMenuStrip(PlaybackToolStrip parent)
        {
            this.parent = parent;
            items = new List<ToolStripMenuItem>();
            actions = new Dictionary<PlaybackButtonType, Action<bool, bool>>
                {
                    { PlaybackButtonType.Reload, parent.ToggleReloadVisibility },
                    { PlaybackButtonType.Load, parent.ToggleLoadVisibility },
                    { PlaybackButtonType.Play, parent.TogglePlayVisibility },
                    { PlaybackButtonType.Cue, parent.ToggleCueVisibility },
                    { PlaybackButtonType.Stop, parent.ToggleStopVisibility },
                    { PlaybackButtonType.ClearCanvas, parent.ToggleClearCanvasVisibility },
                    { PlaybackButtonType.PauseRelease, parent.TogglePauseReleaseVisibility }
                };

            Initialize();
        }

        /// <summary>
        /// If the tab configuration for the parent PlaybackToolStrip differs,
        /// update the buttons accordingly.
        /// </summary>
        public void UpdateButtons()
        {
            // Without a tab, check marks and visibility stay as they are.
            if (parent.UserTab == null)
                return;

            var enabledButtons = parent.UserTab.PlaybackOptions.EnabledButtons;
            foreach (var item in items)
            {
                var type = (PlaybackButtonType) item.Tag;
                // Types the tab has no setting for keep their current check mark.
                if (!actions.ContainsKey(type) || !enabledButtons.ContainsKey(type))
                    continue;

                var enabled = enabledButtons[type];
                // Only turned-off buttons are touched here; turned-on ones just get their check
                // mark back and are not shown by this method.
                if (!enabled)
                    actions[type](false, true);
                item.Checked = enabled;
            }
        }

        /// <summary>
        /// Adds an item to this context menu.
        /// </summary>
        /// <param name="text">The text to display on the context menu.</param>
        /// <param name="type">The type of playback button associated with the item.</param>
        private void AddItem(string text, PlaybackButtonType type)
        {
            // CheckOnClick flips Checked before Click is raised, so OnItemClick reads the new
            // state; items start checked.
            var item = new ToolStripMenuItem(text) { Checked = true, CheckOnClick = true, Tag = type };
            item.Click += OnItemClick;
            Items.Add(item);
            items.Add(item);
        }

        private void Initialize()
        {
            AddItem(Resources.LoadText, PlaybackButtonType.Load);
            AddItem(Resources.ReloadText, PlaybackButtonType.Reload);
            AddItem(Resources.PlayText, PlaybackButtonType.Play);
            AddItem(Resources.CueText, PlaybackButtonType.Cue);
            AddItem(Resources.StopText, PlaybackButtonType.Stop);
            AddItem(Resources.ClearCanvasText, PlaybackButtonType.ClearCanvas);
            AddItem(Resources.PauseReleaseText, PlaybackButtonType.PauseRelease);

            ShowCheckMargin = true;
            ShowImageMargin = false;
            Closing += OnClosing;
        }

        private void OnClosing(object sender, ToolStripDropDownClosingEventArgs toolStripDropDownClosingEventArgs)
        {
            parent.Invalidate();
        }

        private void OnItemClick(object sender, EventArgs e)
        {
            var item = sender as ToolStripMenuItem;
            if (item == null)
                return;

            var type = (PlaybackButtonType) item.Tag;
            // The setting is stored and saved only when the tab already has an entry for this
            // type; otherwise only visibility changes.
            if (parent.UserTab != null && parent.UserTab.PlaybackOptions.EnabledButtons.ContainsKey(type))
            {
                parent.UserTab.PlaybackOptions.EnabledButtons[type] = item.Checked;
                parent.Controller.SaveTab();
            }

            if (actions.ContainsKey(type))
                actions[type](item.Checked, true);
        }
    }
}
