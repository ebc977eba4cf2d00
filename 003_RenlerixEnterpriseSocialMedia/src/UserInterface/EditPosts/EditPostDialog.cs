/*
 * A modal editor for one UserPost. EditPost copies the post into the controls, sizes the window,
 * picks the avatar radio and builds the previews, then shows the dialog. Only on OK or Yes does it
 * write the text, the avatar choice and any post image change back to the post. The chosen avatar
 * source lives in currentType: the radios and the file picker change it, and GetImageLocation can
 * force it to None when no location can be obtained. The remove and restore buttons only set
 * flags, which are applied on save, and EditPost resets them on every call so one dialog instance
 * can edit many posts in turn.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.Drawing;
using MivaTro.Enterprise.Infrastructure.UserInterface;
using Renlerix.Enterprise.SocialMedia.Common.Helpers;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.UserInterface.Helpers;
using Renlerix.Enterprise.SocialMedia.Workers;
using Renlerix.Enterprise.SocialMedia.Workers.Io;
using Renlerix.Enterprise.SocialMedia.Properties;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.EditPosts
{
    public partial class EditPostDialog : Form, IPostEditor
    {
        private readonly ApplicationController applicationController;
        /// <summary>
        /// These sizes are read right after InitializeComponent has applied the designer layout, so
        /// SetSize can return to them each time a different post is shown.
        /// </summary>
        private readonly int originalHeight;
        private readonly int originalPostImagePanelWidth;
        private readonly int originalPostInfoPanelWidth;
        private readonly int originalWidth;
        /// <summary>
        /// The avatar source currently chosen. It starts from post.ImageType, follows the radios
        /// and file picker, drops to None through SetAndReturnNone when a location fails, and is
        /// copied back to the post on save.
        /// </summary>
        private ImageType currentType;
        /// <summary>
        /// Set by the remove and restore handlers, which always leave at most one of this flag and
        /// needsToRestorePostImage true.
        /// </summary>
        private bool needsToRemovePostImage;
        private bool needsToRestorePostImage;
        private UserPost post;

        public EditPostDialog(ApplicationController applicationController)
        {
            this.applicationController = applicationController;
            InitializeComponent();
            Font = ApplicationFont.Font;
            // The embedded player starts muted and hidden; its URL is cleared each time the dialog
            // closes.
            axWindowsMediaPlayer1.settings.mute = true;
            axWindowsMediaPlayer1.Visible = false;
            originalWidth = Width;
            originalHeight = Height;
            originalPostImagePanelWidth = postImagePanel.Width;
            originalPostInfoPanelWidth = postInformationPanel.Width;

            if (RightToLeft == RightToLeft.Yes)
            {
                postInformationPanel.ApplyRightToLeftLayout();
                edgeLabel1.ApplyRightToLeftLayout();
            }
        }

        /// <summary>
        /// Returns Saved true when the dialog closes with OK, and also with Yes from the toOutput
        /// button, which additionally sets ToOutput. Cancel or any other close returns a default
        /// result and leaves the post untouched.
        /// </summary>
        public EditPostResult EditPost(UserPost userPost, float fontSize)
        {
            post = userPost;
            // A new font is built on every call so each post uses the caller's size while keeping
            // the box's family and style.
            postBox.Font = new Font(postBox.Font.FontFamily, fontSize, postBox.Font.Style);
            DisposeImage(pictureBox2);
            pictureBox2.Image = GetHeaderImage(userPost.PostType);
            userBox.Text = post.User;
            locationTextBox.Text = post.Location;
            realnameBox.Text = post.RealName;
            postBox.Text = post.Text;
            // The long date and the long time, joined by one space in the current culture's
            // formats.
            dateBox.Text = string.Format("{0} {1}", post.CreatedAt.ToLongDateString(), post.CreatedAt.ToLongTimeString());
            currentType = post.ImageType;
            needsToRemovePostImage = false;
            needsToRestorePostImage = false;
            // Remove is offered only when the post has both an image and a location. Restore is
            // offered only when the image is gone but an original URL exists.
            removePostImageButton.Visible = post.HasPostImageAndLocation;
            restorePostImageButton.Visible = !post.HasPostImage && post.HasOriginalPostImageUrl;
            removePostImageButton.Text = post.HasVideo ? Properties.Resources.RemovePostVideoText : Properties.Resources.RemovePostImageText;
            restorePostImageButton.Text = post.HasVideo ? Properties.Resources.RestorePostVideoText : Properties.Resources.RestorePostImageText;
            SetSize();
            SetForRss();
            // Checking a radio raises OnRadioCheckedChanged, which refreshes the preview. The
            // explicit SetPreviewImage call below still covers a radio that was already checked,
            // because that raises no event.
            SetRadio();
            SetPreviewImage();
            SetPostImagePreview();
            postBox.Select();
            postBox.SelectAll();
            // Blocks until the dialog closes. The preview images are disposed and the player URL
            // cleared on every exit path, saved or not.
            DialogResult dialogResult = ShowDialog();
            DisposeImage(avatarPictureBox);
            DisposeImage(postImagePicturebox);
            axWindowsMediaPlayer1.URL = null;
            if (dialogResult == DialogResult.OK || dialogResult == DialogResult.Yes)
            {
                post.Text = postBox.Text;
                post.PreUrlRemover = string.Empty;
                post.ImageType = currentType;
                // The avatar location is resolved again at save time, so an Original or Other
                // choice goes through ImageIo here as well as during preview.
                post.AvatarLocation = GetImageLocation();
                // Removal is checked first; both flags start false, so with no button pressed
                // PostImageUrl is left as it was.
                if (needsToRemovePostImage)
                {
                    post.PostImageUrl = string.Empty;
                }
                else if (needsToRestorePostImage)
                {
                    post.PostImageUrl = post.OriginalPostImageUrl;
                }
                return new EditPostResult { Saved = true, ToOutput = dialogResult == DialogResult.Yes };
            }

            return new EditPostResult();
        }

        /// <summary>
        /// Disposes the shown image and clears the reference so the box never draws a disposed
        /// image. Does nothing when the box is empty.
        /// </summary>
        private void DisposeImage(PictureBox pictureBox)
        {
            if (pictureBox.Image != null)
            {
                pictureBox.Image.Dispose();
                pictureBox.Image = null;
            }
        }

        /// <summary>
        /// A new file switches the source to Other and refreshes the preview without checking
        /// otherRadio itself.
        /// </summary>
        private void FilePickerControl1FileChanged()
        {
            currentType = ImageType.Other;
            SetPreviewImage();
        }

        /// <summary>
        /// RssFeed and Custom share one icon, and any unlisted source type gets the generic edit
        /// icon.
        /// </summary>
        private Image GetHeaderImage(SocialMediaDataSourceType postType)
        {
            switch (postType)
            {
                case SocialMediaDataSourceType.FacebookAccount:
                    return Properties.Resources.message_facebook_32;
                case SocialMediaDataSourceType.TwitterAccount:
                    return Properties.Resources.message_twitter_32;
                case SocialMediaDataSourceType.RssFeed:
                case SocialMediaDataSourceType.Custom:
                    return Properties.Resources.message_rss_32;
                case SocialMediaDataSourceType.YouToo:
                    return Properties.Resources.message_youtoo_32;
                case SocialMediaDataSourceType.Instagram:
                    return Properties.Resources.message_instagram_32;
                default:
                    return Properties.Resources.message_edit_32;
            }
        }

        /// <summary>
        /// Returns a path, or the text of ImageType.None when there is none, so callers cannot test
        /// for an empty result alone. Original uses the stored AvatarLocation in offline mode and
        /// otherwise saves the image from AvatarUrl. ApplicationDefault takes the current tab's
        /// default image and falls back to the global playback default. Other saves the file chosen
        /// in the picker. Each failure goes through SetAndReturnNone. An incoming None returns the
        /// same text but leaves currentType unchanged.
        /// </summary>
        private string GetImageLocation()
        {
            if (currentType == ImageType.Original)
            {
                if (applicationController.OfflineMode)
                {
                    return post.AvatarLocation;
                }

                string avatarPath = applicationController.ImageIo.SaveImageFromUrl(post.AvatarUrl);
                return !string.IsNullOrEmpty(avatarPath) ? avatarPath : SetAndReturnNone();
            }

            if (currentType == ImageType.ApplicationDefault)
            {
                string defaultImageLocation = applicationController.MainController.GetCurrentTab().
                    OutputOptions.DefaultImageLocation;

                if (string.IsNullOrEmpty(defaultImageLocation))
                {
                    defaultImageLocation = applicationController.MainController.GlobalOptions.
                        Playback.DefaultImageLocation;
                }

                return !string.IsNullOrEmpty(defaultImageLocation) ?
                    applicationController.ImageIo.GetOriginalImageLocation(defaultImageLocation) : SetAndReturnNone();
            }

            if (currentType == ImageType.Other)
            {
                string customImageLocation = filePickerControl1.FileName;
                if (string.IsNullOrEmpty(customImageLocation))
                {
                    return SetAndReturnNone();
                }

                string originalPath = applicationController.ImageIo.SaveImageFromFile(customImageLocation);

                return !string.IsNullOrEmpty(originalPath) ? originalPath : SetAndReturnNone();
            }
            return ImageType.None.ToString();
        }

        /// <summary>
        /// Scales so the shorter side becomes 48 pixels and keeps the aspect ratio. For example,
        /// 100x200 gives ratio 100/48 ≈ 2.083 and 48x96, and 300x150 gives 96x48. A square image
        /// takes the second branch and gives 48x48.
        /// </summary>
        private System.Drawing.Size GetSize(int width, int height)
        {
            if (width < height)
            {
                float ratio = width / 48f;
                return new System.Drawing.Size(48, (int)(height / ratio));
            }

            float ratio2 = height / 48f;
            return new System.Drawing.Size((int)(width / ratio2), 48);
        }

        /// <summary>
        /// Same effect as FileChanged: leaving the picker treats its contents as an Other avatar.
        /// </summary>
        private void OnFilePickerControl1Validated(object sender, EventArgs e)
        {
            currentType = ImageType.Other;
            SetPreviewImage();
        }

        /// <summary>
        /// Also runs when EditPost fills the box, so the count is right before the dialog appears.
        /// </summary>
        private void OnPostBoxTextChanged(object sender, EventArgs e)
        {
            characterCountLabel.Text = postBox.Text.Length.ToCharacterCountText();
        }

        private void OnPostBoxKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.A)
            {
                postBox.SelectAll();
            }
        }

        /// <summary>
        /// Switching radios raises CheckedChanged on both the old and the new radio. The handler
        /// reads every radio rather than the sender, so both calls reach the same state. Checks run
        /// in the order default, original, other, with None when none of them is checked. The file
        /// picker stays enabled only while Other is selected.
        /// </summary>
        private void OnRadioCheckedChanged(object sender, EventArgs e)
        {
            filePickerControl1.Enabled = otherRadio.Checked;
            if (defaultRadio.Checked)
            {
                currentType = ImageType.ApplicationDefault;
            }
            else if (originalRadio.Checked)
            {
                currentType = ImageType.Original;
            }
            else if (otherRadio.Checked)
            {
                currentType = ImageType.Other;
            }
            else
            {
                currentType = ImageType.None;
            }

            SetPreviewImage();
        }

        private void OnRemovePostImageButtonClick(object sender, EventArgs e)
        {
            // Each chained assignment gives the flag and the opposite button's visibility the same
            // value. After remove, only restore is shown; after restore, only remove is shown.
            restorePostImageButton.Visible = needsToRemovePostImage = true;
            removePostImageButton.Visible = needsToRestorePostImage = false;
        }

        private void OnRestorePostImageButtonClick(object sender, EventArgs e)
        {
            restorePostImageButton.Visible = needsToRemovePostImage = false;
            removePostImageButton.Visible = needsToRestorePostImage = true;
        }

        /// <summary>
        /// Restores the original text and selects the Original avatar. PerformClick raises Click
        /// only while the restore button can be selected, so it has an effect only when that button
        /// is visible.
        /// </summary>
        private void OnRevertButtonClick(object sender, EventArgs e)
        {
            postBox.Text = post.OriginalText;
            originalRadio.Checked = true;

            if (post.HasOriginalPostImageUrl)
            {
                restorePostImageButton.PerformClick();
            }
        }

        /// <summary>
        /// Clears the avatar preview and the picker path.
        /// </summary>
        private void ResetImagePreview()
        {
            avatarPictureBox.Image = null;
            filePickerControl1.FileName = string.Empty;
        }

        /// <summary>
        /// Marks the avatar as None and returns the same text GetImageLocation uses for no image.
        /// </summary>
        private string SetAndReturnNone()
        {
            currentType = ImageType.None;
            return ImageType.None.ToString();
        }

        /// <summary>
        /// Feed-type posts relabel the two identity fields as title and category and show the
        /// category in place of the real name.
        /// </summary>
        private void SetForRss()
        {
            if (post.PostType == SocialMediaDataSourceType.RssFeed
                || post.PostType == SocialMediaDataSourceType.YouToo
                || post.PostType == SocialMediaDataSourceType.Custom)
            {
                label1.Text = Properties.Resources.TitleText;
                label2.Text = Properties.Resources.CategoryText;
                realnameBox.Text = post.Category;
            }
            else
            {
                label1.Text = Properties.Resources.UsernameText;
                label2.Text = Properties.Resources.RealNameText;
            }
        }

        /// <summary>
        /// Runs only when the post has an original image URL. It loads the local PostImageLocation,
        /// and if that cannot be read it shows a centered error icon instead. The loaded image is
        /// disposed once its thumbnail has been copied.
        /// </summary>
        private void SetPostImagePreview()
        {
            if (!post.HasOriginalPostImageUrl)
            {
                return;
            }

            using (Image image = ImageIo.LoadImageFromFile(post.PostImageLocation, false))
            {
                if (image != null)
                {
                    postImagePicturebox.Image = image.GetThumbnail(postImagePicturebox.Size);
                }
                else
                {
                    using (Bitmap bitmap = Resources.error_32)
                    {
                        postImagePicturebox.Image = bitmap.GetCenteredThumbnail(postImagePicturebox.Size);
                    }
                }
            }
        }

        private void SetPreviewImage()
        {
            string locationOfImage = GetImageLocation();
            // The None check is needed because GetImageLocation returns a non-empty "None" text
            // rather than an empty string.
            if (string.IsNullOrEmpty(locationOfImage) || currentType == ImageType.None)
            {
                ResetImagePreview();
                return;
            }

            using (Image inputImage = ImageIo.LoadImageFromFile(locationOfImage, false))
            {
                if (inputImage == null)
                {
                    ResetImagePreview();
                    return;
                }

                // The old preview is disposed only after the new bitmap is shown, so the box never
                // holds a disposed image.
                Image old = avatarPictureBox.Image;
                System.Drawing.Size tnSize = GetSize(inputImage.Width, inputImage.Height);
                avatarPictureBox.Image = new Bitmap(inputImage, tnSize);
                if (old != null)
                {
                    old.Dispose();
                }
            }
        }

        /// <summary>
        /// Clears the picker first so a path from a previous post does not linger. Any type other
        /// than None, Original or ApplicationDefault counts as Other and reloads the stored
        /// AvatarLocation into the picker.
        /// </summary>
        private void SetRadio()
        {
            filePickerControl1.FileName = string.Empty;

            switch (currentType)
            {
                case ImageType.None:
                    noneRadio.Checked = true;
                    break;
                case ImageType.Original:
                    originalRadio.Checked = true;
                    break;
                case ImageType.ApplicationDefault:
                    defaultRadio.Checked = true;
                    break;
                default:
                    filePickerControl1.FileName = post.AvatarLocation;
                    otherRadio.Checked = true;
                    break;
            }
        }

        private void SetSize()
        {
            Height = originalHeight;
            // Without an original post image the window narrows by the image panel's width. For
            // example, a width of 700 with a 200 panel gives 500.
            Width = originalWidth - (post.HasOriginalPostImageUrl ? 0 : originalPostImagePanelWidth);
            postInformationPanel.Width = originalPostInfoPanelWidth;
            postImagePanel.Visible = post.HasOriginalPostImageUrl;
        }
    }
}
