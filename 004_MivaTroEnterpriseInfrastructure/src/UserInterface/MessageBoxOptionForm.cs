/*
 * Shows a modal message dialog with an optional system icon, a button set in the style of
 * MessageBoxButtons, and an optional check box whose state callers read after the dialog returns.
 * Setting Buttons relabels up to five fixed buttons, assigns their dialog results and the accept
 * and cancel buttons, and recentres the visible ones through UpdateButtonPositions, which also
 * runs on every form resize. Setting Message or OptionVisible recomputes the form height from the
 * message label height, the option panel's visibility and a baseline captured in the constructor.
 * When ShowToAll is on, the Yes to All and No to All buttons return the same results as Yes and
 * No, and ShowDialog hooks their clicks for one call to set ToAll.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using MivaTro.Enterprise.Infrastructure.Properties;

#pragma warning disable 1591

namespace MivaTro.Enterprise.Infrastructure.UserInterface
{
    using Resources = MivaTro.Enterprise.Infrastructure.Properties.Resources;
    public class MessageBoxOptionForm : Form
    {
        #region Fields

        /// <summary>
        /// Last value given to Buttons; ShowToAll reassigns it so the button set can be rebuilt.
        /// </summary>
        private MessageBoxButtons buttons;
        private MessageBoxIcon icon;
        private List<Button> buttonList;
        /// <summary>
        /// How many entries at the front of buttonList are shown; UpdateButtonPositions hides the
        /// rest.
        /// </summary>
        private int buttonsVisible;
        /// <summary>
        /// Form height minus the message label height, measured once in the constructor while the
        /// option panel is visible; Message adds the current label height back.
        /// </summary>
        private int heightWithoutMessage;
        /// <summary>
        /// True when the current button set assigns no cancel button; read by CreateParams.
        /// </summary>
        private bool disableCancelControlButton;
        /// <summary>
        /// Mirrors the option panel's visibility so OptionVisible changes the height only on a real
        /// change and Message can subtract the panel when it is hidden.
        /// </summary>
        private bool optionVisible;

        /// <summary>
        /// When true, YesNoCancel shows five buttons and ShowDialog watches the two to-all buttons.
        /// </summary>
        private bool showToAll;
        /// <summary>
        /// Set during ShowDialog when a to-all button is clicked; reset to false at the start of
        /// each ShowDialog while ShowToAll is on.
        /// </summary>
        private bool toAll;

        #endregion

        #region Constructors

        public MessageBoxOptionForm()
        {
            // Starts true to match the option panel, which the designer leaves visible.
            optionVisible = true;
            InitializeComponent();

            Font = SystemFonts.MessageBoxFont;
            // List order is the left-to-right order on screen and the order the Buttons setter
            // fills; it has to exist before Buttons is assigned below, because
            // UpdateButtonPositions indexes it.
            buttonList = new List<Button>()
            {
                firstButton,
                secondButton,
                thirdButton,
                fourthButton,
                fifthButton
            };

            // Recentring on every resize keeps the buttons centred as the button panel's width
            // follows the form.
            Resize += MessageBoxOptionForm_Resize;

            optionCheckBox.Text = Resources.DoNotShowThisMessageAgainText;

            // Applies a default two-button set so labels, results and positions agree before any
            // caller sets Buttons.
            Buttons = MessageBoxButtons.OKCancel;

            // Baseline for Message: everything the form needs besides the message label, including
            // the still-visible option panel.
            heightWithoutMessage = Height - messageLabel.Height;

            // On OS version major 6 or later, the icon, message and option panels take the window
            // background colour, while the button panel keeps the designer's colour.
            if (Environment.OSVersion.Version.Major >= 6)
            {
                leftPanel.BackColor = SystemColors.Window;
                messagePanel.BackColor = SystemColors.Window;
                optionPanel.BackColor = SystemColors.Window;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Adds class-style bit 0x200 when no cancel button is assigned; the parameters are read
        /// when the window handle is created.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                var cp = base.CreateParams;
                if (disableCancelControlButton)
                    cp.ClassStyle |= 0x200;
                return cp;
            }
        }

        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        public MessageBoxIcon Icon
        {
            get { return icon; }
            // Disposes whatever image is currently shown, including one set directly through
            // Image, before drawing the new icon.
            set
            {
                if (Image != null)
                {
                    Image.Dispose();
                    Image = null;
                }

                icon = value;

                // GetIcon returns null for None and any value without a case, so the image stays
                // cleared and the left panel hidden.
                var i = GetIcon();
                if (i == null)
                    return;

                // The system icon is drawn scaled into the picture box's client rectangle on a
                // 32-bit ARGB bitmap, which keeps its transparency.
                var bitmap = new Bitmap(pictureBox.Width, pictureBox.Height,
                    System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                using(var g = Graphics.FromImage(bitmap))
                    g.DrawIcon(i, pictureBox.ClientRectangle);
                Image = bitmap;
            }
        }

        public MessageBoxButtons Buttons
        {
            get { return buttons; }
            // Clears the accept and cancel buttons first so none from the previous set survives;
            // each case then fills buttonList from the front and sets buttonsVisible to how many
            // it used.
            set
            {
                buttons = value;
                AcceptButton = null;
                CancelButton = null;

                switch (buttons)
                {
                    case MessageBoxButtons.OK:
                        buttonsVisible = 1;
                        firstButton.Text = Resources.OkText;
                        firstButton.DialogResult = DialogResult.OK;
                        AcceptButton = firstButton;
                        CancelButton = firstButton;
                        break;
                    case MessageBoxButtons.OKCancel:
                        buttonsVisible = 2;
                        firstButton.Text = Resources.OkText;
                        firstButton.DialogResult = DialogResult.OK;
                        AcceptButton = firstButton;
                        secondButton.Text = Resources.CancelText;
                        secondButton.DialogResult = DialogResult.Cancel;
                        CancelButton = secondButton;
                        break;
                    // AbortRetryIgnore and YesNo assign no cancel button, so
                    // disableCancelControlButton becomes true after the switch.
                    case MessageBoxButtons.AbortRetryIgnore:
                        buttonsVisible = 3;
                        firstButton.Text = Resources.AbortText;
                        firstButton.DialogResult = DialogResult.Abort;
                        AcceptButton = firstButton;
                        secondButton.Text = Resources.RetryText;
                        secondButton.DialogResult = DialogResult.Retry;
                        thirdButton.Text = Resources.IgnoreText;
                        thirdButton.DialogResult = DialogResult.Ignore;
                        break;
                    case MessageBoxButtons.YesNoCancel:
                        // The to-all buttons return the same results as Yes and No; ToAll tells
                        // them apart after ShowDialog. Example: clicking No to All returns No with
                        // ToAll true.
                        if (showToAll)
                        {
                            buttonsVisible = 5;
                            firstButton.Text = Resources.YesText;
                            firstButton.DialogResult = DialogResult.Yes;
                            AcceptButton = firstButton;
                            secondButton.Text = Resources.YesToAllText;
                            secondButton.DialogResult = DialogResult.Yes;
                            thirdButton.Text = Resources.NoText;
                            thirdButton.DialogResult = DialogResult.No;
                            fourthButton.Text = Resources.NoToAllText;
                            fourthButton.DialogResult = DialogResult.No;
                            fifthButton.Text = Resources.CancelText;
                            fifthButton.DialogResult = DialogResult.Cancel;
                            CancelButton = fifthButton;
                        }
                        else
                        {
                            buttonsVisible = 3;
                            firstButton.Text = Resources.YesText;
                            firstButton.DialogResult = DialogResult.Yes;
                            AcceptButton = firstButton;
                            secondButton.Text = Resources.NoText;
                            secondButton.DialogResult = DialogResult.No;
                            thirdButton.Text = Resources.CancelText;
                            thirdButton.DialogResult = DialogResult.Cancel;
                            CancelButton = thirdButton;
                        }
                        break;
                    case MessageBoxButtons.YesNo:
                        buttonsVisible = 2;
                        firstButton.Text = Resources.YesText;
                        firstButton.DialogResult = DialogResult.Yes;
                        AcceptButton = firstButton;
                        secondButton.Text = Resources.NoText;
                        secondButton.DialogResult = DialogResult.No;
                        break;
                    case MessageBoxButtons.RetryCancel:
                        buttonsVisible = 2;
                        firstButton.Text = Resources.RetryText;
                        AcceptButton = firstButton;
                        firstButton.DialogResult = DialogResult.Retry;
                        secondButton.Text = Resources.CancelText;
                        secondButton.DialogResult = DialogResult.Cancel;
                        CancelButton = secondButton;
                        break;
                }

                // A value with no case keeps buttonsVisible and the button texts from the previous
                // set, but still leaves accept and cancel cleared.
                disableCancelControlButton = CancelButton == null;

                // Shows and centres the first buttonsVisible buttons and hides the rest.
                UpdateButtonPositions();
            }
        }

        public Image Image
        {
            get { return pictureBox.Image; }
            set
            {
                // Null hides the whole left panel, so the message and option panels widen into its
                // space.
                leftPanel.Visible = value != null;
                pictureBox.Image = value;
            }
        }

        public string Message
        {
            get { return messageLabel.Text; }
            set 
            { 
                messageLabel.Text = value;

                // The label auto-sizes within the width capped in messagePanel_Resize, so its
                // height follows the wrapped text. Example: a 60-pixel label with the option
                // hidden gives heightWithoutMessage + 60 - optionPanel.Height, which is 24 in the
                // designer.
                Height = heightWithoutMessage + messageLabel.Height - (optionVisible ? 0 : optionPanel.Height);
            }
        }

        public bool ShowCancel
        {
            // True only for OKCancel; every other set, including YesNoCancel, reads false.
            get { return buttons == MessageBoxButtons.OKCancel; }
            set
            {
                // False selects OK alone instead of removing only the cancel button from the
                // current set.
                if (value)
                    Buttons = MessageBoxButtons.OKCancel;
                else
                    Buttons = MessageBoxButtons.OK;
            }
        }

        public bool ShouldShow
        {
            // Inverse of the check box, so it reads false once the user ticks the option.
            get { return !optionCheckBox.Checked; }
        }

        public bool OptionVisible
        {
            get { return optionCheckBox.Visible; }
            set 
            { 
                // Height is adjusted only on an actual change, so assigning the same value again
                // neither grows nor shrinks the form.
                if (optionVisible != value)
                {
                    optionVisible = value;
                    optionPanel.Visible = optionVisible;
                    
                    if (optionVisible)
                        Height += optionPanel.Height;
                    else
                        Height -= optionPanel.Height;
                }
            }
        }

        public bool OptionValue
        {
            get { return optionCheckBox.Checked; }
            set { optionCheckBox.Checked = value; }
        }

        public string OptionText
        {
            get { return optionCheckBox.Text; }
            set { optionCheckBox.Text = value; }
        }

        public bool ShowToAll
        {
            get { return showToAll; }
            set
            { 
                showToAll = value;
                // Reassigning the current value reruns the Buttons setter, so a YesNoCancel set
                // switches between three and five buttons; setting ShowToAll before or after
                // Buttons ends the same way.
                Buttons = buttons;
            }
        }

        public bool ToAll
        {
            get { return toAll; }
        }

        #endregion

		#region Methods

        /// <summary>
        /// Information, Warning, Error and Stop share values with Asterisk, Exclamation and Hand,
        /// so those names hit the same cases.
        /// </summary>
        private Icon GetIcon()
	    {
	        switch (icon)
	        {
                case MessageBoxIcon.Asterisk:
	                return SystemIcons.Information;
                case MessageBoxIcon.Question:
	                return SystemIcons.Question;
                case MessageBoxIcon.Exclamation:
                    return SystemIcons.Warning;
                case MessageBoxIcon.Hand:
	                return SystemIcons.Error;
                default:
	                return null;
	        }
	    }

        /// <summary>
        /// Centres the first buttonsVisible buttons in buttonPanel, separated by twice the first
        /// button's right margin. Example: panel width 494, margin 3, two 75-pixel buttons: total
        /// 75 + 6 + 75 = 156, start 247 - 78 = 169, so the buttons sit at 169 and 250.
        /// </summary>
        private void UpdateButtonPositions()
        {
            var center = buttonPanel.Width / 2;
            var spacing = firstButton.Margin.Right * 2;

            var totalWidth = 0;
            for (int i = 0; i < buttonsVisible; i++)
            {
                var b = buttonList[i];
                // Spacing is counted only between buttons, not before the first.
                if (i > 0)
                    totalWidth += spacing;
                totalWidth += b.Width;
            }

            var left = center - totalWidth / 2;

            // Walks all five buttons so any beyond buttonsVisible are hidden, even if a previous
            // set showed them.
            for (int i = 0; i < buttonList.Count; i++)
            {
                var b = buttonList[i];

                var visible = i < buttonsVisible;
                b.Visible = visible;

                if (visible)
                {
                    b.Left = left;
                    left += b.Width + spacing;
                }
            }
        }

        /// <summary>
        /// Hides Form.ShowDialog, so the to-all tracking runs only when the call is made through
        /// this type, not through a Form reference.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            if (showToAll)
            {
                toAll = false;
                secondButton.Click += toAllButton_Click;
                fourthButton.Click += toAllButton_Click;
            }

            var result = base.ShowDialog();
            
            // Handlers are removed after each call, so repeated ShowDialog calls don't stack them.
            if (showToAll)
            {
                secondButton.Click -= toAllButton_Click;
                fourthButton.Click -= toAllButton_Click;
            }
            return result;
        }

        #endregion

        #region Events

        /// <summary>
        /// A close the user starts is turned into a hide, keeping this instance and its option
        /// state available to the caller.
        /// </summary>
        private void MessageBoxOptionForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        private void messagePanel_Resize(object sender, EventArgs e)
        {
            // Caps the label width at the panel width less equal gaps on both sides, so long text
            // wraps; a height of 0 leaves height unbounded. With the designer's 449-pixel panel
            // and a left of 6, the cap is 437.
            messageLabel.MaximumSize = new Size(messagePanel.Width - messageLabel.Left * 2, 0);
        }

        private void MessageBoxOptionForm_Resize(object sender, EventArgs e)
        {
            UpdateButtonPositions();
        }

        private void toAllButton_Click(object sender, EventArgs e)
        {
            // Guarded by showToAll, the same condition under which ShowDialog attaches this
            // handler.
            if (showToAll)
                toAll = true;
        }

        #endregion

        #region Component Designer Generated Code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.Label messageLabel;
        private System.Windows.Forms.CheckBox optionCheckBox;
        private System.Windows.Forms.Button firstButton;
        private System.Windows.Forms.Panel leftPanel;
        private System.Windows.Forms.Panel messagePanel;
        private System.Windows.Forms.Panel buttonPanel;
        private System.Windows.Forms.Button secondButton;
        private System.Windows.Forms.Button thirdButton;
        private System.Windows.Forms.Button fifthButton;
        private System.Windows.Forms.Button fourthButton;
        private System.Windows.Forms.Panel optionPanel;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docked controls are added as message, option, left, button; the last added docks first,
        /// so the button panel spans the full bottom width, the left panel takes the remaining left
        /// strip, the option panel sits under the message, and the message panel fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.messageLabel = new System.Windows.Forms.Label();
            this.optionCheckBox = new System.Windows.Forms.CheckBox();
            this.firstButton = new System.Windows.Forms.Button();
            this.leftPanel = new System.Windows.Forms.Panel();
            this.messagePanel = new System.Windows.Forms.Panel();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.fifthButton = new System.Windows.Forms.Button();
            this.fourthButton = new System.Windows.Forms.Button();
            this.thirdButton = new System.Windows.Forms.Button();
            this.secondButton = new System.Windows.Forms.Button();
            this.optionPanel = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.leftPanel.SuspendLayout();
            this.messagePanel.SuspendLayout();
            this.buttonPanel.SuspendLayout();
            this.optionPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox
            // 
            this.pictureBox.Location = new System.Drawing.Point(12, 12);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(32, 32);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox.TabIndex = 0;
            this.pictureBox.TabStop = false;
            // 
            // messageLabel
            // 
            this.messageLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.messageLabel.AutoSize = true;
            this.messageLabel.Location = new System.Drawing.Point(6, 12);
            this.messageLabel.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.messageLabel.MaximumSize = new System.Drawing.Size(458, 0);
            this.messageLabel.MinimumSize = new System.Drawing.Size(0, 32);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(0, 32);
            this.messageLabel.TabIndex = 1;
            this.messageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // optionCheckBox
            // 
            this.optionCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.optionCheckBox.AutoSize = true;
            this.optionCheckBox.Location = new System.Drawing.Point(9, 4);
            this.optionCheckBox.Margin = new System.Windows.Forms.Padding(6);
            this.optionCheckBox.Name = "optionCheckBox";
            this.optionCheckBox.Size = new System.Drawing.Size(180, 17);
            this.optionCheckBox.TabIndex = 2;
            this.optionCheckBox.Text = "Do not show this message again";
            this.optionCheckBox.UseVisualStyleBackColor = true;
            // 
            // firstButton
            // 
            this.firstButton.AutoSize = true;
            this.firstButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.firstButton.Location = new System.Drawing.Point(57, 12);
            this.firstButton.Margin = new System.Windows.Forms.Padding(3, 9, 3, 3);
            this.firstButton.MinimumSize = new System.Drawing.Size(75, 0);
            this.firstButton.Name = "firstButton";
            this.firstButton.Size = new System.Drawing.Size(75, 23);
            this.firstButton.TabIndex = 3;
            this.firstButton.Text = "Yes";
            this.firstButton.UseVisualStyleBackColor = true;
            // 
            // leftPanel
            // 
            this.leftPanel.BackColor = System.Drawing.SystemColors.Control;
            this.leftPanel.Controls.Add(this.pictureBox);
            this.leftPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftPanel.Location = new System.Drawing.Point(0, 0);
            this.leftPanel.Name = "leftPanel";
            this.leftPanel.Size = new System.Drawing.Size(45, 74);
            this.leftPanel.TabIndex = 4;
            // 
            // messagePanel
            // 
            this.messagePanel.Controls.Add(this.messageLabel);
            this.messagePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.messagePanel.Location = new System.Drawing.Point(45, 0);
            this.messagePanel.Name = "messagePanel";
            this.messagePanel.Size = new System.Drawing.Size(449, 50);
            this.messagePanel.TabIndex = 5;
            this.messagePanel.Resize += new System.EventHandler(this.messagePanel_Resize);
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.fifthButton);
            this.buttonPanel.Controls.Add(this.fourthButton);
            this.buttonPanel.Controls.Add(this.thirdButton);
            this.buttonPanel.Controls.Add(this.secondButton);
            this.buttonPanel.Controls.Add(this.firstButton);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonPanel.Location = new System.Drawing.Point(0, 74);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(494, 47);
            this.buttonPanel.TabIndex = 6;
            // 
            // fifthButton
            // 
            this.fifthButton.AutoSize = true;
            this.fifthButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.fifthButton.Location = new System.Drawing.Point(381, 12);
            this.fifthButton.MinimumSize = new System.Drawing.Size(75, 0);
            this.fifthButton.Name = "fifthButton";
            this.fifthButton.Size = new System.Drawing.Size(75, 23);
            this.fifthButton.TabIndex = 7;
            this.fifthButton.Text = "Cancel";
            this.fifthButton.UseVisualStyleBackColor = true;
            // 
            // fourthButton
            // 
            this.fourthButton.AutoSize = true;
            this.fourthButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.fourthButton.Location = new System.Drawing.Point(300, 12);
            this.fourthButton.MinimumSize = new System.Drawing.Size(75, 0);
            this.fourthButton.Name = "fourthButton";
            this.fourthButton.Size = new System.Drawing.Size(75, 23);
            this.fourthButton.TabIndex = 6;
            this.fourthButton.Text = "No to All";
            this.fourthButton.UseVisualStyleBackColor = true;
            // 
            // thirdButton
            // 
            this.thirdButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.thirdButton.Location = new System.Drawing.Point(219, 12);
            this.thirdButton.Name = "thirdButton";
            this.thirdButton.Size = new System.Drawing.Size(75, 23);
            this.thirdButton.TabIndex = 5;
            this.thirdButton.Text = "No";
            this.thirdButton.UseVisualStyleBackColor = true;
            this.thirdButton.Visible = false;
            // 
            // secondButton
            // 
            this.secondButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.secondButton.Location = new System.Drawing.Point(138, 12);
            this.secondButton.Name = "secondButton";
            this.secondButton.Size = new System.Drawing.Size(75, 23);
            this.secondButton.TabIndex = 4;
            this.secondButton.Text = "Yes to All";
            this.secondButton.UseVisualStyleBackColor = true;
            this.secondButton.Visible = false;
            // 
            // optionPanel
            // 
            this.optionPanel.Controls.Add(this.optionCheckBox);
            this.optionPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.optionPanel.Location = new System.Drawing.Point(45, 50);
            this.optionPanel.Name = "optionPanel";
            this.optionPanel.Size = new System.Drawing.Size(449, 24);
            this.optionPanel.TabIndex = 3;
            // 
            // MessageBoxOptionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(494, 121);
            this.Controls.Add(this.messagePanel);
            this.Controls.Add(this.optionPanel);
            this.Controls.Add(this.leftPanel);
            this.Controls.Add(this.buttonPanel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageBoxOptionForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Message Box";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MessageBoxOptionForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.leftPanel.ResumeLayout(false);
            this.leftPanel.PerformLayout();
            this.messagePanel.ResumeLayout(false);
            this.messagePanel.PerformLayout();
            this.buttonPanel.ResumeLayout(false);
            this.buttonPanel.PerformLayout();
            this.optionPanel.ResumeLayout(false);
            this.optionPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
