using MivaTro.Enterprise.Infrastructure.UserInterface;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Renlerix.Enterprise.SocialMedia.Common.Helpers;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Properties;
using Renlerix.Enterprise.SocialMedia.UserInterface.Helpers;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.Playback
{
    /// <summary>
    /// Vertical strip of playback buttons, one per PlaybackButtonType; visibility is driven both by
    /// automatic state changes and by the operator's per-tab choices in the context menu.
    /// </summary>
    public class PlaybackToolStrip : AutoFocusToolStrip
    {
        private const int WM_LBUTTONUP = 0x0202;

        private static readonly string HeightString;
        private static readonly string WidthString;
        private readonly IDictionary<PlaybackButtonType, PlaybackToolStripButton> buttons;
        private readonly IDictionary<PlaybackButtonType, bool> lastState;
        private PlaybackToolStripContextMenuStrip contextMenuStrip;
        private UserTabPageController controller;

        /// <summary>
        /// Finds the widest and the tallest caption among all button texts, so sizing can fit every
        /// caption by measuring just these two strings.
        /// </summary>
        static PlaybackToolStrip()
        {
            var buttons = new[]
                {
                    Resources.ReloadText,
                    Resources.LoadText,
                    Resources.CueText,
                    Resources.PlayText,
                    Resources.StopText,
                    Resources.ClearCanvasText,
                    Resources.PauseReleaseText
                };
            var width = 0;
            var height = 0;
            // Strict greater-than keeps the first string on ties, so the result depends on this
            // array's order.
            foreach (var i in buttons)
            {
                var measured = TextRenderer.MeasureText(i, ApplicationFont.Font);
                if (measured.Width > width)
                {
                    width = measured.Width;
                    WidthString = i;
                }
                if (measured.Height > height)
                {
                    height = measured.Height;
                    HeightString = i;
                }
            }
        }

        public PlaybackToolStrip()
        {
            buttons = new Dictionary<PlaybackButtonType, PlaybackToolStripButton>();
            lastState = new Dictionary<PlaybackButtonType, bool>();
            Initialize();
        }

        public event EventHandler ClearCanvas
        {
            add { RegisterHandler(PlaybackButtonType.ClearCanvas, value); }
            remove { UnregisterHandler(PlaybackButtonType.ClearCanvas, value); }
        }

        public event EventHandler Cue
        {
            add { RegisterHandler(PlaybackButtonType.Cue, value); }
            remove { UnregisterHandler(PlaybackButtonType.Cue, value); }
        }

        public event EventHandler Load
        {
            add { RegisterHandler(PlaybackButtonType.Load, value); }
            remove { UnregisterHandler(PlaybackButtonType.Load, value); }
        }

        public event EventHandler PauseRelease
        {
            add { RegisterHandler(PlaybackButtonType.PauseRelease, value); }
            remove { UnregisterHandler(PlaybackButtonType.PauseRelease, value); }
        }

        public event EventHandler Play
        {
            add { RegisterHandler(PlaybackButtonType.Play, value); }
            remove { UnregisterHandler(PlaybackButtonType.Play, value); }
        }

        public event EventHandler Reload
        {
            add { RegisterHandler(PlaybackButtonType.Reload, value); }
            remove { UnregisterHandler(PlaybackButtonType.Reload, value); }
        }

        public event EventHandler Stop
        {
            add { RegisterHandler(PlaybackButtonType.Stop, value); }
            remove { UnregisterHandler(PlaybackButtonType.Stop, value); }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UserTabPageController Controller
        {
            get { return controller; }
            // Setting the controller re-applies the new tab's saved button choices to the menu and
            // the hidden buttons.
            set
            {
                controller = value;
                contextMenuStrip.UpdateButtons();
            }
        }

        /// <summary>
        /// Image size.
        /// </summary>
        public int ImageSize { get; private set; }

        public UserTab UserTab
        {
            get { return Controller != null ? Controller.UserTab : null; }
        }

        /// <summary>
        /// Automatically hide/show either the Load or the Reload button. One will be visible at a time!
        /// </summary>
        /// <param name="show">The Load button exists and is visible if true.
        /// The Reload button exists and is visible if false.</param>
        public void ToggleBothLoadVisibility(bool show)
        {
            // Marshals to the UI thread, so both buttons flip together in one call.
            if (InvokeRequired)
            {
                Invoke(new Action<bool>(ToggleBothLoadVisibility), show);
                return;
            }
            
            ToggleLoadVisibility(show);
            ToggleReloadVisibility(!show);
        }

        /// <summary>
        /// Automatically toggle the visibility of the ClearCanvas button.
        /// </summary>
        /// <param name="show">true to show the button; otherwise false.</param>
        /// <param name="manual">true if the state was changed manually; otherwise false.</param>
        public void ToggleClearCanvasVisibility(bool show, bool manual = false)
        {
            ToggleVisibility(PlaybackButtonType.ClearCanvas, show, manual);
        }

        /// <summary>
        /// Enable or disable the Cue button.
        /// </summary>
        /// <param name="enable">Enable if true, disable if false.</param>
        public void ToggleCueButton(bool enable)
        {
            ToggleButton(PlaybackButtonType.Cue, enable);
        }

        /// <summary>
        /// Automatically toggle the visibility of the Cue button.
        /// </summary>
        /// <param name="show">true to show the button; otherwise false.</param>
        /// <param name="manual">true if the state was changed manually; otherwise false.</param>
        public void ToggleCueVisibility(bool show, bool manual = false)
        {
            ToggleVisibility(PlaybackButtonType.Cue, show, manual);
        }

        /// <summary>
        /// Enable or disable the Load and Reload buttons.
        /// </summary>
        /// <param name="enable">Enable if true, disable if false.</param>
        public void ToggleLoadButtons(bool enable)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<bool>(ToggleLoadButtons), enable);
                return;
            }

            ToggleButton(PlaybackButtonType.Load, enable);
            ToggleButton(PlaybackButtonType.Reload, enable);
        }

        /// <summary>
        /// Automatically toggle the visibility of the Load button.
        /// </summary>
        /// <param name="show">true to show the button; otherwise false.</param>
        /// <param name="manual">true if the state was changed manually; otherwise false.</param>
        public void ToggleLoadVisibility(bool show, bool manual = false)
        {
            ToggleVisibility(PlaybackButtonType.Load, show, manual);
        }

        /// <summary>
        /// Automatically toggle the visibility of the PauseRelease button.
        /// </summary>
        /// <param name="show">true to show the button; otherwise false.</param>
        /// <param name="manual">true if the state was changed manually; otherwise false.</param>
        public void TogglePauseReleaseVisibility(bool show, bool manual = false)
        {
            ToggleVisibility(PlaybackButtonType.PauseRelease, show, manual);
        }

        /// <summary>
        /// Enable or disable the Play button.
        /// </summary>
        /// <param name="enable">Enable if true, disable if false.</param>
        public void TogglePlayButton(bool enable)
        {
            ToggleButton(PlaybackButtonType.Play, enable);
        }

        /// <summary>
        /// Automatically toggle the visibility of the Play button.
        /// </summary>
        /// <param name="show">true to show the button; otherwise false.</param>
        /// <param name="manual">true if the state was changed manually; otherwise false.</param>
        public void TogglePlayVisibility(bool show, bool manual = false)
        {
            ToggleVisibility(PlaybackButtonType.Play, show, manual);
        }

        /// <summary>
        /// Automatically toggle the visibility of the Reload button.
        /// </summary>
        /// <param name="show">true to show the button; otherwise false.</param>
        /// <param name="manual">true if the state was changed manually; otherwise false.</param>
        public void ToggleReloadVisibility(bool show, bool manual = false)
        {
            ToggleVisibility(PlaybackButtonType.Reload, show, manual);
        }

        /// <summary>
        /// Enable or disable the Stop button.
        /// </summary>
        /// <param name="enable">Enable if true, disable if false.</param>
        public void ToggleStopButton(bool enable)
        {
            ToggleButton(PlaybackButtonType.Stop, enable);
        }

        /// <summary>
        /// Automatically toggle the visibility of the Stop button.
        /// </summary>
        /// <param name="show">true to show the button; otherwise false.</param>
        /// <param name="manual">true if the state was changed manually; otherwise false.</param>
        public void ToggleStopVisibility(bool show, bool manual = false)
        {
            ToggleVisibility(PlaybackButtonType.Stop, show, manual);
        }

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // A left button release anywhere on the strip clears the "left while pressed"
                // state of every button, so a press that was dragged off and released elsewhere
                // does not come back when the pointer returns.
                case WM_LBUTTONUP:
                    foreach (var button in buttons.Values)
                        button.Reset();
                    break;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Later calls with the same type replace the dictionary entry but still add a second item
        /// to the strip.
        /// </summary>
        private void AddButton(Image image, string text, PlaybackButtonType type, bool visible = true)
        {
            var button = new PlaybackToolStripButton(this) { Image = image, Text = text, AutoSize = false, Visible = visible };
            buttons[type] = button;
            Items.Add(button);
        }

        private void Initialize()
        {
            Dock = DockStyle.Fill;
            GripStyle = ToolStripGripStyle.Hidden;
            RenderMode = ToolStripRenderMode.System;
            ShowItemToolTips = false;
            Font = ApplicationFont.Font;
            LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            AutoSize = false;
            Padding = new Padding(5, 0, 5, 0);

            contextMenuStrip = new PlaybackToolStripContextMenuStrip(this);
            ContextMenuStrip = contextMenuStrip;

            if (VisualStyleRenderer.IsSupported)
                BackColor = SystemColors.Window;

            // Load and Reload share one icon and one slot; Reload starts hidden because only one
            // of the pair is shown at a time.
            AddButton(Resources.media_load_48, Resources.ReloadText, PlaybackButtonType.Reload, false);
            AddButton(Resources.media_load_48, Resources.LoadText, PlaybackButtonType.Load);
            AddButton(Resources.playback_48, Resources.PlayText, PlaybackButtonType.Play);
            AddButton(Resources.nav_right_gray_48, Resources.CueText, PlaybackButtonType.Cue);
            AddButton(Resources.stop_48, Resources.StopText, PlaybackButtonType.Stop);
            AddButton(Resources.error_48, Resources.ClearCanvasText, PlaybackButtonType.ClearCanvas);
            AddButton(Resources.pause_release_48, Resources.PauseReleaseText, PlaybackButtonType.PauseRelease);

            // ImageSize and the font are only computed on resize, so until the first SizeChanged
            // the buttons draw their images at size zero.
            SizeChanged += OnSizeChanged;
        }

        /// <summary>
        /// Check to see if a playback control is not available for the current tab configuration.
        /// </summary>
        /// <returns>true if the button should be hidden; otherwise false.</returns>
        private bool IsHidden(PlaybackButtonType type)
        {
            // A type with no entry in EnabledButtons, or with no tab at all, is never hidden.
            return UserTab != null &&
                   UserTab.PlaybackOptions.EnabledButtons.ContainsKey(type) &&
                   !UserTab.PlaybackOptions.EnabledButtons[type];
        }

        private void OnSizeChanged(object sender, EventArgs e)
        {
            // Icon size is one twelfth of the width, rounded down to an even number so halving it
            // for centering is exact; for example width 250 gives 20 and width 270 gives 22.
            ImageSize = Width / 12;
            if (ImageSize % 2 != 0)
                --ImageSize;

            // Roughly calculate the maximum available size for the text.
            // Leaves room for the icon and 25px of padding.
            var width = Width - ImageSize - 25;

            // Find the maximum font size for the text that will fit as calculated above.
            var fontSize = 8;
            int measuredWidth;
            // Starts at 8pt and grows until the widest caption no longer fits, then steps back
            // one; the result is always at least 8pt even if 8pt already overflows.
            do
            {
                // A new Font is built for each trial size and none of them is disposed.
                var font = new Font(Font.FontFamily, fontSize);
                measuredWidth = TextRenderer.MeasureText(WidthString, font).Width;
                ++fontSize;
            }
            while (measuredWidth < width);
            // After the loop fontSize is one past the last measured size, so stepping back two yields
            // the last size that stayed within the available width, never below 8pt.
            Font = new Font(Font.FontFamily, Math.Max(8, fontSize - 2));

            // Calculate the height of the items.
            var height = TextRenderer.MeasureText(HeightString, Font).Height + 20;
            // Every button gets the full strip width and the height of the tallest caption plus
            // 20px.
            foreach (var button in buttons.Values)
                button.Size = new Size(Width, height);
        }

        private void RegisterHandler(PlaybackButtonType type, EventHandler value)
        {
            // Handlers for types without a button are silently dropped.
            if (buttons.ContainsKey(type))
                buttons[type].Clicked += value;
        }

        private void ToggleButton(PlaybackButtonType type, bool enable)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<PlaybackButtonType, bool>(ToggleButton), type, enable);
                return;
            }

            if (buttons.ContainsKey(type))
            {
                buttons[type].Enabled = enable;
                // Disabling also forces the pressed state off, so a button held down while being
                // disabled does not stay drawn as pressed.
                if (!enable)
                    buttons[type].Reset(true);
            }
        }

        /// <summary>
        /// Automatic calls (manual false) record the state the program wants; manual calls from the
        /// menu restore that recorded state when showing, so re-enabling a button in the menu does
        /// not show one the program currently has hidden.
        /// </summary>
        private void ToggleVisibility(PlaybackButtonType type, bool show, bool manual = false)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<PlaybackButtonType, bool, bool>(ToggleVisibility), type, show, manual);
                return;
            }

            if (!manual)
                lastState[type] = show;
            // A button turned off for this tab is never shown, but hiding always goes through.
            if (show && IsHidden(type))
                return;
            if (manual && show && lastState.ContainsKey(type))
                show = lastState[type];
            if (buttons.ContainsKey(type))
                buttons[type].Visible = show;
        }

        private void UnregisterHandler(PlaybackButtonType type, EventHandler value)
        {
            if (buttons.ContainsKey(type))
                buttons[type].Clicked -= value;
        }
    }
}
