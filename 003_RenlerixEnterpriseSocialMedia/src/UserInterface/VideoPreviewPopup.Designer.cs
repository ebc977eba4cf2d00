#pragma warning disable 1591

namespace Renlerix.Enterprise.SocialMedia.UserInterface
{
    partial class VideoPreviewPopup
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VideoPreviewPopup));
            this.axWindowsMediaPlayer1 = new AxWMPLib.AxWindowsMediaPlayer();
            this.hideButton = new MivaTro.Enterprise.Infrastructure.UserInterface.FlatButton();
            ((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer1)).BeginInit();
            this.SuspendLayout();
            // 
            // axWindowsMediaPlayer1
            // 
            this.axWindowsMediaPlayer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axWindowsMediaPlayer1.Enabled = true;
            this.axWindowsMediaPlayer1.Location = new System.Drawing.Point(0, 0);
            this.axWindowsMediaPlayer1.Name = "axWindowsMediaPlayer1";
            this.axWindowsMediaPlayer1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWindowsMediaPlayer1.OcxState")));
            this.axWindowsMediaPlayer1.Size = new System.Drawing.Size(439, 391);
            this.axWindowsMediaPlayer1.TabIndex = 0;
            // 
            // hideButton
            // 
            this.hideButton.BackColor = System.Drawing.SystemColors.Control;
            this.hideButton.Checked = false;
            this.hideButton.CheckOnClick = false;
            this.hideButton.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.delete2;
            this.hideButton.Location = new System.Drawing.Point(420, 2);
            this.hideButton.Margin = new System.Windows.Forms.Padding(0);
            this.hideButton.Name = "hideButton";
            this.hideButton.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.hideButton.Size = new System.Drawing.Size(16, 16);
            this.hideButton.TabIndex = 1;
            this.hideButton.ToolTipText = "";
            this.hideButton.Click += new System.EventHandler(this.OnHideClick);
            // 
            // VideoPreviewPopup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(439, 391);
            this.Controls.Add(this.hideButton);
            this.Controls.Add(this.axWindowsMediaPlayer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "VideoPreviewPopup";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "VideoPreviewPopup";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private AxWMPLib.AxWindowsMediaPlayer axWindowsMediaPlayer1;
        private MivaTro.Enterprise.Infrastructure.UserInterface.FlatButton hideButton;

    }
}

#pragma warning restore 1591
