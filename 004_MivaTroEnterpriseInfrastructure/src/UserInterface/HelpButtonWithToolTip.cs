/*
 * Flat, borderless button that fills the control, shows the help image and carries a balloon tool
 * tip created by InitializeToolTip. Clicking or hovering the button switches the tip's Active flag
 * off and on so that it can show again. Before InitializeToolTip has been called, both actions do
 * nothing.
 */
namespace MivaTro.Enterprise.Infrastructure.UserInterface
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using MivaTro.Enterprise.Infrastructure.Properties;

    public class HelpButtonWithToolTip : UserControl
    {
        #region *** Private fields ***

        private ToolTip toolTip;
		private IContainer components;
		private Button searchHelpButton;

		#endregion

        #region *** Default constructor ***

		public HelpButtonWithToolTip()
		{
			this.InitializeComponent();
        }

        #endregion

        #region *** Methods ***

        /// <summary>
        /// Each call builds a new balloon ToolTip with the given title and an info icon.
        /// AutoPopDelay 30000 keeps it visible for 30 seconds, and tips appear after 200 ms.
        /// ShowAlways lets it show even when the form is inactive.
        /// </summary>
        public void InitializeToolTip(string title, string text)
        {
            this.toolTip = new ToolTip
            {
                ToolTipTitle = title,
                UseFading = true,
                UseAnimation = true,
                IsBalloon = true,
                ShowAlways = true,
                AutoPopDelay = 30000,
                InitialDelay = 200,
                ReshowDelay = 200,
                ToolTipIcon = ToolTipIcon.Info
            };

            this.toolTip.SetToolTip(this.searchHelpButton, text);
        }

		private void HelpButtonClick(object sender, EventArgs e)
		{
            this.ResetToolTips();
		}

		private void HelpButtonMouseEnter(object sender, EventArgs e)
		{
            this.ResetToolTips();
		}

        #endregion

        /// <summary>
        /// The null check covers the time before InitializeToolTip. The off/on toggle resets the
        /// tip so it shows again on the next hover or click.
        /// </summary>
        private void ResetToolTips()
        {
            if (this.toolTip == null)
            {
                return;
            }

            this.toolTip.Active = false;
            this.toolTip.Active = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		private void InitializeComponent()
		{
            this.searchHelpButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // searchHelpButton
            // 
            this.searchHelpButton.BackColor = System.Drawing.Color.Transparent;
            this.searchHelpButton.BackgroundImage = Resources.help;
            this.searchHelpButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.searchHelpButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.searchHelpButton.FlatAppearance.BorderSize = 0;
            this.searchHelpButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.searchHelpButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.searchHelpButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.searchHelpButton.Location = new System.Drawing.Point(0, 0);
            this.searchHelpButton.Name = "searchHelpButton";
            this.searchHelpButton.Size = new System.Drawing.Size(22, 22);
            this.searchHelpButton.TabIndex = 0;
            this.searchHelpButton.UseVisualStyleBackColor = false;
            this.searchHelpButton.Click += new System.EventHandler(this.HelpButtonClick);
            this.searchHelpButton.MouseEnter += new System.EventHandler(this.HelpButtonMouseEnter);
            // 
            // HelpButtonWithToolTip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.searchHelpButton);
            this.Name = "HelpButtonWithToolTip";
            this.Size = new System.Drawing.Size(22, 22);
            this.ResumeLayout(false);
		}
	}
}
