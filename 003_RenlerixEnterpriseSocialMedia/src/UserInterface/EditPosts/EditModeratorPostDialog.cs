/*
 * Edits a moderator post in a modal dialog. EditPost copies the post's author, text or RTF,
 * creation time, avatar and post image into the controls, shows the dialog, and writes the edited
 * values back to the same post object only when the dialog closes with OK. The avatar picker is
 * checked every time its file changes, and a file that cannot be opened as an image is replaced by
 * the last accepted one. The post image is checked only once, when the post is saved.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.UserInterface;
using Renlerix.Enterprise.SocialMedia.Common.Helpers;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Properties;
using Renlerix.Enterprise.SocialMedia.Workers.Io;

#endregion

namespace Renlerix.Enterprise.SocialMedia.UserInterface.EditPosts
{
    public class EditModeratorPostDialog : Form, IPostEditor
    {
        /// <summary>
        /// Last avatar path that CheckFile accepted: empty, the default moderator image key, or a
        /// file that loaded as an image. A rejected pick is set back to this value.
        /// </summary>
        private string previousImage;

        private IContainer components;
        private Label postLabel;
        private Button okButton;
        private Button cancelButton;
        private EdgeLabel edgeLabel1;
        private TextBox dateBox;
        private Label dateLabel;
        private TextBox usernameTextBox;
        private Label label1;
        private FilePickerControl imagePicker;
        private Label imageLabel;
        private ColorDialog colorDialog1;
        private RichTextBoxWithToolStrip postBox;
        private ErrorProvider errorProvider1;
        private Label label2;
        private FilePickerControl postImageFilePicker;

        public EditModeratorPostDialog()
        {
            InitializeComponent();
            // Overrides the Black default that InitializeComponent assigns, because this line runs
            // after it.
            postBox.DefaultColor = Color.White;

            Font = ApplicationFont.Font;
            if (RightToLeft == RightToLeft.Yes)
            {
                edgeLabel1.ApplyRightToLeftLayout();
            }
        }

        #region IPostEditor Members

        public EditPostResult EditPost(UserPost userPost, float fontSize)
        {
            // The cast throws InvalidCastException for any other post type, so only ModeratorPost
            // instances may be passed here.
            var post = (ModeratorPost) userPost;
            usernameTextBox.Text = post.User;

            // A post with no stored RTF loads as plain text, and the box is reset to regular,
            // default formatting. A post with RTF keeps its stored formatting.
            if(string.IsNullOrEmpty(post.RtfFormat))
            {
                postBox.PostText = post.Text;
                postBox.Font = new Font(postBox.Font, FontStyle.Regular);
                postBox.ResetToDefault();
            }
            else
            {
                postBox.PostRtf = post.RtfFormat;
            }

            dateBox.Text = string.Format("{0} {1}", post.CreatedAt.ToLongDateString(),
                post.CreatedAt.ToLongTimeString());
            errorProvider1.Clear();

            // Taken from the post before the picker is filled, so an invalid later pick reverts to
            // the post's own avatar.
            previousImage = userPost.AvatarUrl;
            imagePicker.FileName = post.AvatarUrl;

            postImageFilePicker.File = post.PostImageUrl;

            postBox.Select();
            postBox.SelectAll();

            if (ShowDialog() == DialogResult.OK)
            {
                // The edited name is written to both User and RealName.
                post.User = post.RealName = usernameTextBox.Text;
                post.AvatarUrl = imagePicker.FileName;
                post.PostImageUrl = GetPostImage();

                post.RtfFormat = postBox.PostRtf;
                post.Text = postBox.PostText;

                return new EditPostResult {Saved = true};
            }

            return new EditPostResult();
        }
        #endregion

        /// <summary>
        /// Returns the chosen path only if it opens as an image. An empty choice or any load
        /// failure saves an empty string. The using block disposes the test image right away, so
        /// the file is not held open after the check.
        /// </summary>
        private string GetPostImage()
        {
            try
            {
                var imageFile = postImageFilePicker.File;

                if (string.IsNullOrEmpty(imageFile))
                {
                    return string.Empty;
                }

                using (Image.FromFile(imageFile))
                {
                    return imageFile;
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        private void CheckFile()
        {
            errorProvider1.Clear();
            var imageFile = imagePicker.FileName;

            // An empty path or the default moderator image key is accepted without any attempt to
            // load it.
            if (string.IsNullOrEmpty(imageFile) || imageFile.Equals(ImageIo.DefaultModeratorImageKey))
            {
                previousImage = imageFile;
                return;
            }

            try
            {
                using (Image.FromFile(imageFile))
                {
                    previousImage = imageFile;
                }
            }
            catch (Exception)
            {
                imagePicker.FileName = previousImage;
                errorProvider1.SetError(imagePicker, Resources.InvalidImage);
            }
        }

        private void ImagePickerFileChanged()
        {
            CheckFile();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(EditModeratorPostDialog));
            postLabel = new Label();
            okButton = new Button();
            cancelButton = new Button();
            edgeLabel1 = new EdgeLabel();
            dateBox = new TextBox();
            dateLabel = new Label();
            usernameTextBox = new TextBox();
            label1 = new Label();
            imagePicker = new FilePickerControl();
            imageLabel = new Label();
            colorDialog1 = new ColorDialog();
            errorProvider1 = new ErrorProvider(components);
            postBox = new RichTextBoxWithToolStrip();
            label2 = new Label();
            postImageFilePicker = new FilePickerControl();
            ((ISupportInitialize) errorProvider1).BeginInit();
            SuspendLayout();
            // 
            // postLabel
            // 
            resources.ApplyResources(postLabel, "postLabel");
            postLabel.Name = "postLabel";
            // 
            // okButton
            // 
            resources.ApplyResources(okButton, "okButton");
            okButton.DialogResult = DialogResult.OK;
            okButton.Name = "okButton";
            okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            resources.ApplyResources(cancelButton, "cancelButton");
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Name = "cancelButton";
            cancelButton.UseVisualStyleBackColor = true;
            // 
            // edgeLabel1
            // 
            resources.ApplyResources(edgeLabel1, "edgeLabel1");
            edgeLabel1.Name = "edgeLabel1";
            // 
            // dateBox
            // 
            resources.ApplyResources(dateBox, "dateBox");
            dateBox.Name = "dateBox";
            dateBox.ReadOnly = true;
            // 
            // dateLabel
            // 
            resources.ApplyResources(dateLabel, "dateLabel");
            dateLabel.Name = "dateLabel";
            // 
            // usernameTextBox
            // 
            resources.ApplyResources(usernameTextBox, "usernameTextBox");
            usernameTextBox.Name = "usernameTextBox";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // imagePicker
            // 
            resources.ApplyResources(imagePicker, "imagePicker");
            imagePicker.File = "";
            imagePicker.Filter = "";
            imagePicker.Name = "imagePicker";
            imagePicker.RelativeTarget = null;
            imagePicker.FileChanged += ImagePickerFileChanged;
            // 
            // imageLabel
            // 
            resources.ApplyResources(imageLabel, "imageLabel");
            imageLabel.Name = "imageLabel";
            // 
            // errorProvider1
            // 
            errorProvider1.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            errorProvider1.ContainerControl = this;
            // 
            // postBox
            // 
            resources.ApplyResources(postBox, "postBox");
            postBox.DefaultColor = Color.Black;
            postBox.Name = "postBox";
            postBox.PostRtf =
                "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang1033{\\fonttbl{\\f0\\fnil\\fcharset0 Segoe UI;}}\r\n\\viewkind4\\uc1\\pard\\f0\\fs18\\par\r\n}\r\n";
            postBox.PostText = "";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // postImageFilePicker
            // 
            resources.ApplyResources(postImageFilePicker, "postImageFilePicker");
            postImageFilePicker.File = "";
            postImageFilePicker.Filter = "";
            postImageFilePicker.Name = "postImageFilePicker";
            postImageFilePicker.RelativeTarget = null;
            // 
            // EditModeratorPostDialog
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = cancelButton;
            Controls.Add(label2);
            Controls.Add(postImageFilePicker);
            Controls.Add(postBox);
            Controls.Add(imageLabel);
            Controls.Add(imagePicker);
            Controls.Add(usernameTextBox);
            Controls.Add(label1);
            Controls.Add(edgeLabel1);
            Controls.Add(dateBox);
            Controls.Add(cancelButton);
            Controls.Add(okButton);
            Controls.Add(postLabel);
            Controls.Add(dateLabel);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "EditModeratorPostDialog";
            ShowIcon = false;
            ((ISupportInitialize) errorProvider1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
