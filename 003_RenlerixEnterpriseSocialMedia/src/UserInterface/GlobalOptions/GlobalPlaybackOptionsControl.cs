/*
 * Edits the global playback options on an options page. Assigning Options passes the same
 * GlobalPlaybackOptions to the two child image controls and then refreshes every field. Changes to
 * either folder, or validation of the output folder picker, start an access check through
 * FileIo.TryAccessing. That check reports back through TryAccessCallback, which stores a path only
 * after it passed the check and otherwise shows an error. The tab layout choice is written
 * straight into the options and is locked to ModeratorOnly without a full licence.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Renlerix.Enterprise.Automation;
using MivaTro.Enterprise.Infrastructure.Options;
using MivaTro.Enterprise.Infrastructure.UserInterface;
using Renlerix.Enterprise.SocialMedia.Common.Helpers;
using Renlerix.Enterprise.SocialMedia.Licensing;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Properties;
using Renlerix.Enterprise.SocialMedia.Workers.Io;
using LicenseManager = Renlerix.Enterprise.SocialMedia.Licensing.LicenseManager;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.GlobalOptions
{
    public class GlobalPlaybackOptionsControl : UserControl, IOptionsEditor
    {
        /// <summary>
        /// Null until Options is assigned, so the handlers that write to it rely on that assignment
        /// happening first.
        /// </summary>
        private GlobalPlaybackOptions options;

        private IContainer components;
        private EdgeLabel edgeLabel2;
        private Panel panel1;
        private ErrorProvider playbackErrorProvider;
        private FolderPickerControl ouptutImageFolderPicker;
        private Label outputImagesLabel;
        private EdgeLabel edgeLabel1;
        private ErrorProvider invalidOutputImageFolderError;
        private HelpButtonWithToolTip outputImageHelper;
        private ComboBox tabLayoutComboBox;
        private Label tabViewLabel;
        private DefaultImageControl defaultImageControl1;
        private ImageRepositoryControl imageRepositoryControl;

        #region IOptionEditor Members

        [Browsable(false),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
         EditorBrowsable(EditorBrowsableState.Never)]
        public IOptions Options
        {
            get { return options; }
            set
            {
                // Any other IOptions, including null, is ignored and leaves the current options
                // and controls as they were.
                if (value is GlobalPlaybackOptions)
                {
                    options = value as GlobalPlaybackOptions;
                    // The children get the instance before UpdateControls runs, because
                    // UpdateControls refreshes them and reads the repository picker's folder.
                    defaultImageControl1.Options = options;
                    imageRepositoryControl.Options = options;

                    UpdateControls();
                }
            }
        }

        bool IOptionsEditor.Visible
        {
            get { return Visible; }
            set { Visible = value; }
        }

        #endregion

        public GlobalPlaybackOptionsControl()
        {
            InitializeComponent();
            // This runs after InitializeComponent, which sets ShowDefaultImage to true, so the
            // child ends up hidden here.
            defaultImageControl1.ShowDefaultImage = false;

            Font = ApplicationFont.Font;

            outputImageHelper.InitializeToolTip(Resources.OutputImageHelperTitle, Resources.OutputImageHelperMessage);

            // The items are boxed TabLayout values, so OnTabLayoutChanged can cast SelectedItem
            // straight back.
            foreach (var item in Enum.GetValues(typeof(TabLayout)))
            {
                tabLayoutComboBox.Items.Add(item);
            }
        }

        /// <summary>
        /// Returns whether the combo ended up enabled, and UpdateControls uses that to decide
        /// whether to show the saved layout.
        /// </summary>
        private bool EnableFeature()
        {
            if (!LicenseManager.Instance.IsFullLicense)
            {
                playbackErrorProvider.SetError(tabLayoutComboBox, Resources.FeatureDisabled);
                tabLayoutComboBox.Enabled = false;
                tabViewLabel.Enabled = false;
                // The handler is detached while ModeratorOnly is forced, so the forced choice is
                // never written into the options.
                tabLayoutComboBox.SelectedIndexChanged -= OnTabLayoutChanged;
                tabLayoutComboBox.SelectedItem = TabLayout.ModeratorOnly;
                tabLayoutComboBox.SelectedIndexChanged += OnTabLayoutChanged;

            }
            else
            {
                playbackErrorProvider.Clear();
                tabLayoutComboBox.Enabled = true;
                tabViewLabel.Enabled = true;
            }
            return tabLayoutComboBox.Enabled;
        }

        private void OnOutputImageFolderChanged()
        {
            UpdateOutputFolder(ouptutImageFolderPicker);
        }

        private void OnImageRepositoryFolderChanged()
        {
            UpdateOutputFolder(imageRepositoryControl.FolderPicker);
        }

        private void OnImageFolderValidated(object sender, EventArgs e)
        {
            UpdateOutputFolder(sender as FolderPickerControl);
        }

        private void OnTabLayoutChanged(object sender, EventArgs e)
        {
            // This cast holds only while the items are the TabLayout values added in the
            // constructor.
            options.TabLayout = (TabLayout)tabLayoutComboBox.SelectedItem;
        }

        /// <summary>
        /// Called by FileIo.TryAccessing, possibly off the UI thread, so it marshals onto the
        /// control's thread before touching options or error providers.
        /// Without a handle (the page not shown yet, or its form closed) it runs where it is
        /// called, as on Windows: under Mono InvokeRequired stays true once a handle is destroyed.
        /// </summary>
        private void TryAccessCallback(string path, bool result, bool outputImage)
        {
            if (InvokeRequired && IsHandleCreated)
            {
                Invoke(new Action<string, bool, bool>(TryAccessCallback), path, result, outputImage);
            }
            else if (result)
            {
                if (outputImage)
                {
                    // A location is stored only after its folder passed the check. On failure the
                    // previous location stays in the options and only the error is shown.
                    options.OutputImageLocation = path;
                    invalidOutputImageFolderError.Clear();
                }
                else
                {
                    options.ImageRepositoryLocation = path;
                    imageRepositoryControl.ClearError();
                }
            }
            else
            {
                if (outputImage)
                {
                    invalidOutputImageFolderError.SetError(outputImageHelper, Resources.FolderCannotBeAccessedError);
                }
                else
                {
                    imageRepositoryControl.SetError();
                }
            }
        }

        /// <summary>
        /// The output picker is loaded from the options before its check. The repository control is
        /// refreshed before its picker's folder is read. Each check reports back separately through
        /// TryAccessCallback.
        /// </summary>
        private void UpdateControls()
        {
            ouptutImageFolderPicker.FolderName = options.OutputImageLocation;
            UpdateOutputFolder(ouptutImageFolderPicker);

            defaultImageControl1.UpdateControls();
            imageRepositoryControl.UpdateControls();
            UpdateOutputFolder(imageRepositoryControl.FolderPicker);
            
            if (EnableFeature())
            {
                // This fires OnTabLayoutChanged, which writes the same value back. Without a
                // licence, the ModeratorOnly choice set by EnableFeature stays.
                tabLayoutComboBox.SelectedItem = options.TabLayout;
            }
        }

        private void UpdateOutputFolder(FolderPickerControl folderPickerControl)
        {
            // The flag is true only for the output picker, and it decides which option and which
            // error the callback updates.
            FileIo.TryAccessing(folderPickerControl.FolderName, folderPickerControl == ouptutImageFolderPicker,
                TryAccessCallback);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// The events wired here drive the page: FolderChanged on both pickers, Validated on the
        /// output picker, and SelectedIndexChanged on the tab layout combo.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GlobalPlaybackOptionsControl));
            this.edgeLabel2 = new MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.imageRepositoryControl = new ImageRepositoryControl();
            this.defaultImageControl1 = new DefaultImageControl();
            this.tabLayoutComboBox = new System.Windows.Forms.ComboBox();
            this.tabViewLabel = new System.Windows.Forms.Label();
            this.outputImageHelper = new MivaTro.Enterprise.Infrastructure.UserInterface.HelpButtonWithToolTip();
            this.edgeLabel1 = new MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel();
            this.ouptutImageFolderPicker = new MivaTro.Enterprise.Infrastructure.UserInterface.FolderPickerControl();
            this.outputImagesLabel = new System.Windows.Forms.Label();
            this.playbackErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.invalidOutputImageFolderError = new System.Windows.Forms.ErrorProvider(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.playbackErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.invalidOutputImageFolderError)).BeginInit();
            this.SuspendLayout();
            // 
            // edgeLabel2
            // 
            resources.ApplyResources(this.edgeLabel2, "edgeLabel2");
            this.invalidOutputImageFolderError.SetError(this.edgeLabel2, resources.GetString("edgeLabel2.Error"));
            this.playbackErrorProvider.SetError(this.edgeLabel2, resources.GetString("edgeLabel2.Error1"));
            this.invalidOutputImageFolderError.SetIconAlignment(this.edgeLabel2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edgeLabel2.IconAlignment"))));
            this.playbackErrorProvider.SetIconAlignment(this.edgeLabel2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edgeLabel2.IconAlignment1"))));
            this.playbackErrorProvider.SetIconPadding(this.edgeLabel2, ((int)(resources.GetObject("edgeLabel2.IconPadding"))));
            this.invalidOutputImageFolderError.SetIconPadding(this.edgeLabel2, ((int)(resources.GetObject("edgeLabel2.IconPadding1"))));
            this.edgeLabel2.Name = "edgeLabel2";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.imageRepositoryControl);
            this.panel1.Controls.Add(this.defaultImageControl1);
            this.panel1.Controls.Add(this.tabLayoutComboBox);
            this.panel1.Controls.Add(this.tabViewLabel);
            this.panel1.Controls.Add(this.outputImageHelper);
            this.panel1.Controls.Add(this.edgeLabel1);
            this.panel1.Controls.Add(this.ouptutImageFolderPicker);
            this.panel1.Controls.Add(this.outputImagesLabel);
            this.panel1.Controls.Add(this.edgeLabel2);
            this.playbackErrorProvider.SetError(this.panel1, resources.GetString("panel1.Error"));
            this.invalidOutputImageFolderError.SetError(this.panel1, resources.GetString("panel1.Error1"));
            this.playbackErrorProvider.SetIconAlignment(this.panel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel1.IconAlignment"))));
            this.invalidOutputImageFolderError.SetIconAlignment(this.panel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel1.IconAlignment1"))));
            this.playbackErrorProvider.SetIconPadding(this.panel1, ((int)(resources.GetObject("panel1.IconPadding"))));
            this.invalidOutputImageFolderError.SetIconPadding(this.panel1, ((int)(resources.GetObject("panel1.IconPadding1"))));
            this.panel1.Name = "panel1";
            // 
            // imageRepositoryControl
            // 
            resources.ApplyResources(this.imageRepositoryControl, "imageRepositoryControl");
            this.invalidOutputImageFolderError.SetError(this.imageRepositoryControl, resources.GetString("imageRepositoryControl.Error"));
            this.playbackErrorProvider.SetError(this.imageRepositoryControl, resources.GetString("imageRepositoryControl.Error1"));
            this.imageRepositoryControl.FolderName = "";
            this.playbackErrorProvider.SetIconAlignment(this.imageRepositoryControl, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("imageRepositoryControl.IconAlignment"))));
            this.invalidOutputImageFolderError.SetIconAlignment(this.imageRepositoryControl, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("imageRepositoryControl.IconAlignment1"))));
            this.invalidOutputImageFolderError.SetIconPadding(this.imageRepositoryControl, ((int)(resources.GetObject("imageRepositoryControl.IconPadding"))));
            this.playbackErrorProvider.SetIconPadding(this.imageRepositoryControl, ((int)(resources.GetObject("imageRepositoryControl.IconPadding1"))));
            this.imageRepositoryControl.Name = "imageRepositoryControl";
            this.imageRepositoryControl.Options = null;
            this.imageRepositoryControl.FolderChanged += new System.Action(this.OnImageRepositoryFolderChanged);
            // 
            // defaultImageControl1
            // 
            resources.ApplyResources(this.defaultImageControl1, "defaultImageControl1");
            this.playbackErrorProvider.SetError(this.defaultImageControl1, resources.GetString("defaultImageControl1.Error"));
            this.invalidOutputImageFolderError.SetError(this.defaultImageControl1, resources.GetString("defaultImageControl1.Error1"));
            this.invalidOutputImageFolderError.SetIconAlignment(this.defaultImageControl1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("defaultImageControl1.IconAlignment"))));
            this.playbackErrorProvider.SetIconAlignment(this.defaultImageControl1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("defaultImageControl1.IconAlignment1"))));
            this.invalidOutputImageFolderError.SetIconPadding(this.defaultImageControl1, ((int)(resources.GetObject("defaultImageControl1.IconPadding"))));
            this.playbackErrorProvider.SetIconPadding(this.defaultImageControl1, ((int)(resources.GetObject("defaultImageControl1.IconPadding1"))));
            this.defaultImageControl1.Name = "defaultImageControl1";
            this.defaultImageControl1.Options = null;
            this.defaultImageControl1.ShowDefaultImage = true;
            // 
            // tabLayoutComboBox
            // 
            resources.ApplyResources(this.tabLayoutComboBox, "tabLayoutComboBox");
            this.tabLayoutComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.playbackErrorProvider.SetError(this.tabLayoutComboBox, resources.GetString("tabLayoutComboBox.Error"));
            this.invalidOutputImageFolderError.SetError(this.tabLayoutComboBox, resources.GetString("tabLayoutComboBox.Error1"));
            this.tabLayoutComboBox.FormattingEnabled = true;
            this.playbackErrorProvider.SetIconAlignment(this.tabLayoutComboBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabLayoutComboBox.IconAlignment"))));
            this.invalidOutputImageFolderError.SetIconAlignment(this.tabLayoutComboBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabLayoutComboBox.IconAlignment1"))));
            this.playbackErrorProvider.SetIconPadding(this.tabLayoutComboBox, ((int)(resources.GetObject("tabLayoutComboBox.IconPadding"))));
            this.invalidOutputImageFolderError.SetIconPadding(this.tabLayoutComboBox, ((int)(resources.GetObject("tabLayoutComboBox.IconPadding1"))));
            this.tabLayoutComboBox.Name = "tabLayoutComboBox";
            this.tabLayoutComboBox.SelectedIndexChanged += new System.EventHandler(this.OnTabLayoutChanged);
            // 
            // tabViewLabel
            // 
            resources.ApplyResources(this.tabViewLabel, "tabViewLabel");
            this.invalidOutputImageFolderError.SetError(this.tabViewLabel, resources.GetString("tabViewLabel.Error"));
            this.playbackErrorProvider.SetError(this.tabViewLabel, resources.GetString("tabViewLabel.Error1"));
            this.invalidOutputImageFolderError.SetIconAlignment(this.tabViewLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabViewLabel.IconAlignment"))));
            this.playbackErrorProvider.SetIconAlignment(this.tabViewLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabViewLabel.IconAlignment1"))));
            this.playbackErrorProvider.SetIconPadding(this.tabViewLabel, ((int)(resources.GetObject("tabViewLabel.IconPadding"))));
            this.invalidOutputImageFolderError.SetIconPadding(this.tabViewLabel, ((int)(resources.GetObject("tabViewLabel.IconPadding1"))));
            this.tabViewLabel.Name = "tabViewLabel";
            // 
            // outputImageHelper
            // 
            resources.ApplyResources(this.outputImageHelper, "outputImageHelper");
            this.playbackErrorProvider.SetError(this.outputImageHelper, resources.GetString("outputImageHelper.Error"));
            this.invalidOutputImageFolderError.SetError(this.outputImageHelper, resources.GetString("outputImageHelper.Error1"));
            this.invalidOutputImageFolderError.SetIconAlignment(this.outputImageHelper, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("outputImageHelper.IconAlignment"))));
            this.playbackErrorProvider.SetIconAlignment(this.outputImageHelper, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("outputImageHelper.IconAlignment1"))));
            this.invalidOutputImageFolderError.SetIconPadding(this.outputImageHelper, ((int)(resources.GetObject("outputImageHelper.IconPadding"))));
            this.playbackErrorProvider.SetIconPadding(this.outputImageHelper, ((int)(resources.GetObject("outputImageHelper.IconPadding1"))));
            this.outputImageHelper.Name = "outputImageHelper";
            // 
            // edgeLabel1
            // 
            resources.ApplyResources(this.edgeLabel1, "edgeLabel1");
            this.invalidOutputImageFolderError.SetError(this.edgeLabel1, resources.GetString("edgeLabel1.Error"));
            this.playbackErrorProvider.SetError(this.edgeLabel1, resources.GetString("edgeLabel1.Error1"));
            this.invalidOutputImageFolderError.SetIconAlignment(this.edgeLabel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edgeLabel1.IconAlignment"))));
            this.playbackErrorProvider.SetIconAlignment(this.edgeLabel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edgeLabel1.IconAlignment1"))));
            this.playbackErrorProvider.SetIconPadding(this.edgeLabel1, ((int)(resources.GetObject("edgeLabel1.IconPadding"))));
            this.invalidOutputImageFolderError.SetIconPadding(this.edgeLabel1, ((int)(resources.GetObject("edgeLabel1.IconPadding1"))));
            this.edgeLabel1.Name = "edgeLabel1";
            // 
            // ouptutImageFolderPicker
            // 
            resources.ApplyResources(this.ouptutImageFolderPicker, "ouptutImageFolderPicker");
            this.playbackErrorProvider.SetError(this.ouptutImageFolderPicker, resources.GetString("ouptutImageFolderPicker.Error"));
            this.invalidOutputImageFolderError.SetError(this.ouptutImageFolderPicker, resources.GetString("ouptutImageFolderPicker.Error1"));
            this.ouptutImageFolderPicker.FolderName = "";
            this.playbackErrorProvider.SetIconAlignment(this.ouptutImageFolderPicker, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ouptutImageFolderPicker.IconAlignment"))));
            this.invalidOutputImageFolderError.SetIconAlignment(this.ouptutImageFolderPicker, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ouptutImageFolderPicker.IconAlignment1"))));
            this.playbackErrorProvider.SetIconPadding(this.ouptutImageFolderPicker, ((int)(resources.GetObject("ouptutImageFolderPicker.IconPadding"))));
            this.invalidOutputImageFolderError.SetIconPadding(this.ouptutImageFolderPicker, ((int)(resources.GetObject("ouptutImageFolderPicker.IconPadding1"))));
            this.ouptutImageFolderPicker.Name = "ouptutImageFolderPicker";
            this.ouptutImageFolderPicker.FolderChanged += new System.Action(this.OnOutputImageFolderChanged);
            this.ouptutImageFolderPicker.Validated += new System.EventHandler(this.OnImageFolderValidated);
            // 
            // outputImagesLabel
            // 
            resources.ApplyResources(this.outputImagesLabel, "outputImagesLabel");
            this.invalidOutputImageFolderError.SetError(this.outputImagesLabel, resources.GetString("outputImagesLabel.Error"));
            this.playbackErrorProvider.SetError(this.outputImagesLabel, resources.GetString("outputImagesLabel.Error1"));
            this.invalidOutputImageFolderError.SetIconAlignment(this.outputImagesLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("outputImagesLabel.IconAlignment"))));
            this.playbackErrorProvider.SetIconAlignment(this.outputImagesLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("outputImagesLabel.IconAlignment1"))));
            this.playbackErrorProvider.SetIconPadding(this.outputImagesLabel, ((int)(resources.GetObject("outputImagesLabel.IconPadding"))));
            this.invalidOutputImageFolderError.SetIconPadding(this.outputImagesLabel, ((int)(resources.GetObject("outputImagesLabel.IconPadding1"))));
            this.outputImagesLabel.Name = "outputImagesLabel";
            // 
            // playbackErrorProvider
            // 
            this.playbackErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.playbackErrorProvider.ContainerControl = this;
            resources.ApplyResources(this.playbackErrorProvider, "playbackErrorProvider");
            // 
            // invalidOutputImageFolderError
            // 
            this.invalidOutputImageFolderError.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.invalidOutputImageFolderError.ContainerControl = this;
            resources.ApplyResources(this.invalidOutputImageFolderError, "invalidOutputImageFolderError");
            // 
            // GlobalPlaybackOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.playbackErrorProvider.SetError(this, resources.GetString("$this.Error"));
            this.invalidOutputImageFolderError.SetError(this, resources.GetString("$this.Error1"));
            this.invalidOutputImageFolderError.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.playbackErrorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment1"))));
            this.invalidOutputImageFolderError.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.playbackErrorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding1"))));
            this.Name = "GlobalPlaybackOptionsControl";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.playbackErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.invalidOutputImageFolderError)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
