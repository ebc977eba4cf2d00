namespace Renlerix.Enterprise.SocialMedia.UserInterface.TabOptions
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;

    using MivaTro.Enterprise.Infrastructure.Options;
    using MivaTro.Enterprise.Infrastructure.UserInterface;
    using MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor;
    using Renlerix.Enterprise.SocialMedia.Common.Helpers;
    using Renlerix.Enterprise.SocialMedia.Objects;
    using Renlerix.Enterprise.SocialMedia.Objects.Playback;
    using Renlerix.Enterprise.SocialMedia.Properties;
    using Renlerix.Enterprise.SocialMedia.UserInterface.Helpers;
    using Renlerix.Enterprise.SocialMedia.Workers.Io;

    using MivaTro.Enterprise.Logging;

    public partial class OutputOptionsControl : UserControl, IOptionsEditor
    {
        #region Constructors and Destructors

        public OutputOptionsControl()
        {
            this.InitializeComponent();
            this.Font = ApplicationFont.Font;
            this.toolStripLabel1.Font = ApplicationFont.BoldFont;

            this.options = new OutputOptions();
            this.defaultImageControl1.Options = this.options;

            foreach (var value in Enum.GetValues(typeof(DataOutputType)))
            {
                this.dataTypeComboBox.Items.Add(value);
            }

            foreach (var value in Enum.GetValues(typeof(DelimiterType)))
            {
                this.delimiterBox.Items.Add(value);
            }

            this.richTextBoxWithToolStrip1.PostRtf = OutputOptions.DefaultPostRtf;
            this.richTextBoxWithToolStrip1.DefaultColor = System.Drawing.Color.White;

            this.helpButtonWithToolTip1.InitializeToolTip(
                Resources.OutputCrawlFormatHelpTitle,
                Resources.OutputCrawlFormatHelp);
            this.helpButtonWithToolTip2.InitializeToolTip(
                Resources.OutputPageFormatHelpTitle,
                Resources.OutputPageFormatHelp);
            this.helpButtonWithToolTip3.InitializeToolTip(
                Resources.OutputImageHelperTitle,
                Resources.OutputImageHelperMessage);

            this.raiseEvent = true;

            this.availableColumns = new List<ColumnInfo>
                {
                    new ColumnInfo { Name = "Username", Format = "<username>" },
                    new ColumnInfo { Name = "Message", Format = "<message>" },
                    new ColumnInfo { Name = "Image", Format = "<image>" },
                    new ColumnInfo { Name = "Time Elapsed", Format = "<elapsed>" },
                    new ColumnInfo { Name = "Logo", Format = "<logo>" },
                    new ColumnInfo { Name = "Post Image", Format = "<postimage>" },
                    new ColumnInfo { Name = "Post Video", Format = "<postvideo>" },
                    new ColumnInfo { Name = "Real Name", Format = "<realname>" },
                    new ColumnInfo { Name = "Time", Format = "<time>" },
                    new ColumnInfo { Name = "Date", Format = "<date>" },
                    new ColumnInfo { Name = "Source", Format = "<source>" },
                    new ColumnInfo { Name = "Location", Format = "<location>" }
                };

            BuildAddColumnSplitButton();
        }

        #endregion



        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private Panel pageOutputPanel;

        private EdgeLabel edgeLabel6;
        private Panel crawlOutputPanel;
        private RichTextBoxWithToolStrip richTextBoxWithToolStrip1;
        private EdgeLabel edgeLabel5;

        private Panel outputFormatPanel;
        private ComboBox delimiterBox;
        private Label delimiterLabel;
        private EdgeLabel edgeLabel2;
        private EdgeLabel edgeLabel1;
        private ComboBox dataTypeComboBox;
        private RadioButton pageRadioButton;
        private Label label7;
        private RadioButton crawlRadioButton;
        private ToolStrip toolStrip1;
        private ToolStripButton removeColumn;
        private ListViewEditor listViewEditor1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ToolStripLabel toolStripLabel1;
        private HelpButtonWithToolTip helpButtonWithToolTip1;
        private ToolStripSeparator toolStripSeparator1;
        private HelpButtonWithToolTip helpButtonWithToolTip2;
        private Label label3;
        private NumericUpDown numericUpDown1;
        private Label label2;
        private Label outputImageLocationLabel;
        private FolderPickerControl outputImageLocationFolderPicker;
        private HelpButtonWithToolTip helpButtonWithToolTip3;
        private ErrorProvider errorProvider1;
        private ToolStripSplitButton addColumn;
        private TextBox delimiterTextBox;
        private Panel delimiterPanel;
        private Panel delimiterTextBoxPanel;
        private Panel delimiterBoxPanel;
        private CheckBox ignoreRtfCheckBox;
        private NumericUpDown heightNumericUpDown;
        private Label heightLabel;
        private NumericUpDown widthNumericUpDown;
        private Label widthLabel;
        private CheckBox autoSizePostImageCheckBox;
        private Panel panel1;
        private DefaultImageControl defaultImageControl1;




        #region Constants and Fields

        private readonly IList<ColumnInfo> availableColumns;




        private OutputOptions options;

        private bool raiseEvent;

        #endregion

        #region Public Events 

        public event EventHandler SceneTypeChangedEvent = delegate { };

        #endregion

        #region Properties

        public string OutputImageLocation
        {
            set
            {
                this.options.OutputImageLocation = this.outputImageLocationFolderPicker.FolderName = value;
            }
        }

        public DefaultImageControl DefaultImage
        {
            get
            {
                return this.defaultImageControl1;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IOptions Options
        {
            get
            {
                return options;
            }
            set
            {
                if (value is OutputOptions)
                {

                    options = value as OutputOptions;
                    this.defaultImageControl1.Options = options;
                    UpdateControls();

                }
            }
        }

        #endregion





        public void PrepareForDefaultOptions()
        {
            this.options = new OutputOptions();
            this.crawlRadioButton.Checked = true;
            this.dataTypeComboBox.SelectedItem = this.options.OutputType = DataOutputType.Text;
            this.delimiterBox.SelectedItem = this.options.DelimiterType = DelimiterType.Custom;
            this.delimiterTextBox.Text = this.options.Delimiter = OutputOptions.DefaultCustomDelimiter;
            this.richTextBoxWithToolStrip1.PostRtf = this.options.RtfOutput = OutputOptions.DefaultPostRtf;
            this.autoSizePostImageCheckBox.Checked = options.AutoSizePostImage = false;
            this.widthNumericUpDown.Value = options.PostImageWidth = 640;
            this.heightNumericUpDown.Value = options.PostImageHeight = 480;
            this.ignoreRtfCheckBox.Checked = this.options.IgnoreRtf = false;
            this.options.TextOutput = this.richTextBoxWithToolStrip1.PostText;
            this.richTextBoxWithToolStrip1.ResetToDefault();
            
            this.numericUpDown1.Value = this.options.OffsetY = 0;
            this.listViewEditor1.Items.Clear();
            this.listViewEditor1.SetList(this.options.ColumnsFormat);



        }
        #region Public Methods and Operators

        public void SceneTypeChanged(object sender, EventArgs e)
        {
            this.raiseEvent = false;
            this.options.SceneType = (SceneType)sender;
            var isCrawl = options.SceneType == SceneType.Crawl;
            this.crawlRadioButton.Checked = isCrawl;
            this.pageRadioButton.Checked = !isCrawl;
            this.UpdateSceneControls(this.options.SceneType);
            this.raiseEvent = true;
        }

        public void SetOptions(IDefaultImageOptions defaults)
        {
            this.defaultImageControl1.Options = this.options;
            this.defaultImageControl1.SetOptions(defaults);
            this.defaultImageControl1.UpdateControls();
        }

        #endregion

        #region Methods

        private void AddColumn(ColumnInfo column)
        {
            this.options.ColumnsFormat.Add(column);
            this.listViewEditor1.SetList(this.options.ColumnsFormat);
            this.listViewEditor1.FocusNewItem();
        }

        private void AddColumnClick(object sender, EventArgs e)
        {
            this.AddColumn(this.GetNextColumn());
        }

        private void AutoSizePostImageCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            bool en = autoSizePostImageCheckBox.Checked;
            this.options.AutoSizePostImage = en;
            this.widthNumericUpDown.Enabled = en;
            this.widthLabel.Enabled = en;
            this.heightNumericUpDown.Enabled = en;
            this.heightLabel.Enabled = en;
        }

        private void BuildAddColumnSplitButton()
        {
            this.addColumn.DropDownItems.Clear();
            foreach (ColumnInfo availableColumn in this.availableColumns)
            {
                var item = new ToolStripMenuItem { Tag = availableColumn, Text = availableColumn.Format };
                item.Click += MenuItemClick;

                this.addColumn.DropDownItems.Add(item);
            }
        }

        private void DataTypeComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            var type = (DataOutputType)this.dataTypeComboBox.SelectedItem;

            bool f = this.pageRadioButton.Checked && type == DataOutputType.Text;
            this.delimiterPanel.Visible = f;
            this.delimiterLabel.Visible = f;

            this.delimiterBox.SelectedItem = options.DelimiterType;
            this.options.OutputType = type;
        }


        private void DelimiterBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            var type = (DelimiterType)this.delimiterBox.SelectedItem;
            this.options.DelimiterType = type;
            this.delimiterTextBoxPanel.Visible = type == DelimiterType.Custom;
        }

        private void DelimiterTextBoxTextChanged(object sender, EventArgs e)
        {
            this.options.Delimiter = this.delimiterTextBox.Text;
        }

        private ColumnInfo GetNextColumn()
        {
            foreach (ColumnInfo column in this.availableColumns)
            {
                if (!this.options.ColumnsFormat.Any(item => item.Format.ToLower().Contains(column.Format)))
                {
                    return column.Clone();
                }
            }

            return new ColumnInfo { Name = Resources.ColumnNameText, Format = Resources.ColumnFormatText };
        }

        private void HeightNumericUpDownValueChanged(object sender, EventArgs e)
        {
            this.options.PostImageHeight = (int)this.heightNumericUpDown.Value;
        }

        private void IgnoreRtfCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            this.options.IgnoreRtf = this.ignoreRtfCheckBox.Checked;
        }

        private void ImageFolderPickerFolderChanged()
        {
            UpdateOutputFolder();
        }

        private void ImageFolderPickerTextboxTextChanged(object sender, EventArgs e)
        {
            UpdateOutputFolder();
        }

        private void MenuItemClick(object sender, EventArgs e)
        {
            var item = sender as ToolStripMenuItem;
            if (item == null)
            {
                return;
            }

            var column = item.Tag as ColumnInfo;
            if (column == null)
            {
                return;
            }

            this.AddColumn(column.Clone());
        }

        private void NumericUpDown1ValueChanged(object sender, EventArgs e)
        {
            this.options.OffsetY = (int)this.numericUpDown1.Value;
        }

        private void RemoveColumnClick(object sender, EventArgs e)
        {
            foreach (ListViewItem listViewItem in this.listViewEditor1.SelectedItems)
            {
                var item = (ColumnInfo)listViewItem.Tag;
                this.options.ColumnsFormat.Remove(item);
            }

            this.listViewEditor1.SetList(this.options.ColumnsFormat);
        }

        private void RichTextBoxWithToolStrip1RtfChanged(object sender, EventArgs e)
        {
            this.options.RtfOutput = this.richTextBoxWithToolStrip1.PostRtf.RemoveLineBreaks(string.Empty);
            this.options.TextOutput = this.richTextBoxWithToolStrip1.PostText;
        }

        private void SceneTypeRadioChanged(object sender, EventArgs e)
        {
            this.options.SceneType = this.crawlRadioButton.Checked ? SceneType.Crawl : SceneType.Page;
            UpdateSceneControls(options.SceneType);
            if (this.raiseEvent)
            {
                this.SceneTypeChangedEvent(options.SceneType, EventArgs.Empty);
            }
        }

        private void TryAccessCallback(string path, bool result, bool unused)
        {
            // Without a handle the callback runs where it is called, as on Windows (see
            // GlobalPlaybackOptionsControl.TryAccessCallback).
            if (InvokeRequired && IsHandleCreated)
            {
                var action = new Action<string, bool, bool>(TryAccessCallback);
                this.Invoke(action, new object[] { path, result, unused });
            }
            else
            {
                if (result)
                {
                    this.errorProvider1.Clear();
                    this.options.OutputImageLocation = path;
                }
                else
                {
                    LogManager.Log(
                        "OutputOptionsControl",
                        string.Format(
                            "Invalid output image location.\n{0}\nCurrent location: {1}",
                            Resources.FolderCannotBeAccessedError,
                            path),
                        LogLevel.Warning);
                    this.errorProvider1.SetError(this.helpButtonWithToolTip3, Resources.FolderCannotBeAccessedError);
                }
            }
        }



        private void UpdateControls()
        {
            if (options.SceneType == SceneType.Crawl)
            {
                this.crawlRadioButton.Checked = true;
            }
            else
            {
                this.pageRadioButton.Checked = true;
            }

            this.dataTypeComboBox.SelectedItem = this.options.OutputType;
            this.richTextBoxWithToolStrip1.PostRtf = this.options.RtfOutput;
            this.delimiterBox.SelectedItem = this.options.DelimiterType;
            this.delimiterTextBox.Text = this.options.Delimiter;
            this.ignoreRtfCheckBox.Checked = this.options.IgnoreRtf;
            this.listViewEditor1.SetList(this.options.ColumnsFormat);
            this.autoSizePostImageCheckBox.Checked = options.AutoSizePostImage;
            this.widthNumericUpDown.Value = options.PostImageWidth == 0 ? 640 : options.PostImageWidth;
            this.heightNumericUpDown.Value = options.PostImageHeight == 0 ? 480 : options.PostImageHeight;
            this.outputImageLocationFolderPicker.FolderName = this.options.OutputImageLocation;
            this.UpdateOutputFolder();
            this.defaultImageControl1.UpdateControls();
             


            this.numericUpDown1.Value = this.options.OffsetY;
            this.SceneTypeChangedEvent(options.SceneType, EventArgs.Empty);
        }

        private void UpdateOutputFolder()
        {
            FileIo.TryAccessing(this.outputImageLocationFolderPicker.FolderName, false, TryAccessCallback);
        }

        private void UpdateSceneControls(SceneType type)
        {
            bool isCrawl = type == SceneType.Crawl;
            this.crawlOutputPanel.Visible = isCrawl;
            this.pageOutputPanel.Visible = !isCrawl;
            bool u = !isCrawl && options.OutputType == DataOutputType.Text;
            this.delimiterLabel.Visible = u;
            this.delimiterPanel.Visible = u;
        }

        private void WidthNumericUpDownValueChanged(object sender, EventArgs e)
        {
            this.options.PostImageWidth = (int)this.widthNumericUpDown.Value;
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutputOptionsControl));
            this.pageOutputPanel = new System.Windows.Forms.Panel();
            this.helpButtonWithToolTip2 = new MivaTro.Enterprise.Infrastructure.UserInterface.HelpButtonWithToolTip();
            this.listViewEditor1 = new MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor.ListViewEditor();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.addColumn = new System.Windows.Forms.ToolStripSplitButton();
            this.removeColumn = new System.Windows.Forms.ToolStripButton();
            this.edgeLabel6 = new MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel();
            this.crawlOutputPanel = new System.Windows.Forms.Panel();
            this.ignoreRtfCheckBox = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.helpButtonWithToolTip1 = new MivaTro.Enterprise.Infrastructure.UserInterface.HelpButtonWithToolTip();
            this.richTextBoxWithToolStrip1 = new RichTextBoxWithToolStrip();
            this.edgeLabel5 = new MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel();
            this.outputFormatPanel = new System.Windows.Forms.Panel();
            this.heightNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.heightLabel = new System.Windows.Forms.Label();
            this.widthNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.widthLabel = new System.Windows.Forms.Label();
            this.autoSizePostImageCheckBox = new System.Windows.Forms.CheckBox();
            this.delimiterPanel = new System.Windows.Forms.Panel();
            this.delimiterBoxPanel = new System.Windows.Forms.Panel();
            this.delimiterBox = new System.Windows.Forms.ComboBox();
            this.delimiterTextBoxPanel = new System.Windows.Forms.Panel();
            this.delimiterTextBox = new System.Windows.Forms.TextBox();
            this.helpButtonWithToolTip3 = new MivaTro.Enterprise.Infrastructure.UserInterface.HelpButtonWithToolTip();
            this.outputImageLocationFolderPicker = new MivaTro.Enterprise.Infrastructure.UserInterface.FolderPickerControl();
            this.outputImageLocationLabel = new System.Windows.Forms.Label();
            this.delimiterLabel = new System.Windows.Forms.Label();
            this.edgeLabel2 = new MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel();
            this.edgeLabel1 = new MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel();
            this.dataTypeComboBox = new System.Windows.Forms.ComboBox();
            this.pageRadioButton = new System.Windows.Forms.RadioButton();
            this.label7 = new System.Windows.Forms.Label();
            this.crawlRadioButton = new System.Windows.Forms.RadioButton();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.defaultImageControl1 = new Renlerix.Enterprise.SocialMedia.UserInterface.DefaultImageControl();
            this.pageOutputPanel.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.crawlOutputPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.outputFormatPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.heightNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.widthNumericUpDown)).BeginInit();
            this.delimiterPanel.SuspendLayout();
            this.delimiterBoxPanel.SuspendLayout();
            this.delimiterTextBoxPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pageOutputPanel
            // 
            this.pageOutputPanel.Controls.Add(this.helpButtonWithToolTip2);
            this.pageOutputPanel.Controls.Add(this.listViewEditor1);
            this.pageOutputPanel.Controls.Add(this.toolStrip1);
            this.pageOutputPanel.Controls.Add(this.edgeLabel6);
            resources.ApplyResources(this.pageOutputPanel, "pageOutputPanel");
            this.pageOutputPanel.Name = "pageOutputPanel";
            // 
            // helpButtonWithToolTip2
            // 
            resources.ApplyResources(this.helpButtonWithToolTip2, "helpButtonWithToolTip2");
            this.helpButtonWithToolTip2.Name = "helpButtonWithToolTip2";
            // 
            // listViewEditor1
            // 
            resources.ApplyResources(this.listViewEditor1, "listViewEditor1");
            this.listViewEditor1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listViewEditor1.FilterContext = null;
            this.listViewEditor1.FullRowSelect = true;
            this.listViewEditor1.Name = "listViewEditor1";
            this.listViewEditor1.ObjectFilter = null;
            this.listViewEditor1.OwnerDraw = true;
            this.listViewEditor1.PropertyFilter = null;
            this.listViewEditor1.UseCompatibleStateImageBehavior = false;
            this.listViewEditor1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.toolStripSeparator1,
            this.addColumn,
            this.removeColumn});
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.column;
            this.toolStripLabel1.Name = "toolStripLabel1";
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // addColumn
            // 
            this.addColumn.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.add2;
            this.addColumn.Name = "addColumn";
            resources.ApplyResources(this.addColumn, "addColumn");
            this.addColumn.ButtonClick += new System.EventHandler(this.AddColumnClick);
            // 
            // removeColumn
            // 
            this.removeColumn.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.delete_gray;
            resources.ApplyResources(this.removeColumn, "removeColumn");
            this.removeColumn.Name = "removeColumn";
            this.removeColumn.Click += new System.EventHandler(this.RemoveColumnClick);
            // 
            // edgeLabel6
            // 
            resources.ApplyResources(this.edgeLabel6, "edgeLabel6");
            this.edgeLabel6.Name = "edgeLabel6";
            // 
            // crawlOutputPanel
            // 
            this.crawlOutputPanel.Controls.Add(this.ignoreRtfCheckBox);
            this.crawlOutputPanel.Controls.Add(this.label3);
            this.crawlOutputPanel.Controls.Add(this.numericUpDown1);
            this.crawlOutputPanel.Controls.Add(this.label2);
            this.crawlOutputPanel.Controls.Add(this.helpButtonWithToolTip1);
            this.crawlOutputPanel.Controls.Add(this.richTextBoxWithToolStrip1);
            this.crawlOutputPanel.Controls.Add(this.edgeLabel5);
            resources.ApplyResources(this.crawlOutputPanel, "crawlOutputPanel");
            this.crawlOutputPanel.Name = "crawlOutputPanel";
            // 
            // ignoreRtfCheckBox
            // 
            resources.ApplyResources(this.ignoreRtfCheckBox, "ignoreRtfCheckBox");
            this.ignoreRtfCheckBox.Name = "ignoreRtfCheckBox";
            this.ignoreRtfCheckBox.UseVisualStyleBackColor = true;
            this.ignoreRtfCheckBox.CheckedChanged += new System.EventHandler(this.IgnoreRtfCheckBoxCheckedChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // numericUpDown1
            // 
            resources.ApplyResources(this.numericUpDown1, "numericUpDown1");
            this.numericUpDown1.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDown1.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.ValueChanged += new System.EventHandler(this.NumericUpDown1ValueChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // helpButtonWithToolTip1
            // 
            resources.ApplyResources(this.helpButtonWithToolTip1, "helpButtonWithToolTip1");
            this.helpButtonWithToolTip1.Name = "helpButtonWithToolTip1";
            // 
            // richTextBoxWithToolStrip1
            // 
            resources.ApplyResources(this.richTextBoxWithToolStrip1, "richTextBoxWithToolStrip1");
            this.richTextBoxWithToolStrip1.DefaultColor = System.Drawing.Color.Black;
            this.richTextBoxWithToolStrip1.Name = "richTextBoxWithToolStrip1";
            this.richTextBoxWithToolStrip1.PostRtf = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang1033{\\fonttbl{\\f0\\fnil\\fcharset0 Segoe UI;}" +
    "}\r\n\\viewkind4\\uc1\\pard\\f0\\fs18\\par\r\n}\r\n";
            this.richTextBoxWithToolStrip1.PostText = "";
            this.richTextBoxWithToolStrip1.RtfChanged += new System.EventHandler(this.RichTextBoxWithToolStrip1RtfChanged);
            // 
            // edgeLabel5
            // 
            resources.ApplyResources(this.edgeLabel5, "edgeLabel5");
            this.edgeLabel5.Name = "edgeLabel5";
            // 
            // outputFormatPanel
            // 
            this.outputFormatPanel.Controls.Add(this.heightNumericUpDown);
            this.outputFormatPanel.Controls.Add(this.heightLabel);
            this.outputFormatPanel.Controls.Add(this.widthNumericUpDown);
            this.outputFormatPanel.Controls.Add(this.widthLabel);
            this.outputFormatPanel.Controls.Add(this.autoSizePostImageCheckBox);
            this.outputFormatPanel.Controls.Add(this.delimiterPanel);
            this.outputFormatPanel.Controls.Add(this.helpButtonWithToolTip3);
            this.outputFormatPanel.Controls.Add(this.outputImageLocationFolderPicker);
            this.outputFormatPanel.Controls.Add(this.outputImageLocationLabel);
            this.outputFormatPanel.Controls.Add(this.delimiterLabel);
            this.outputFormatPanel.Controls.Add(this.edgeLabel2);
            this.outputFormatPanel.Controls.Add(this.edgeLabel1);
            this.outputFormatPanel.Controls.Add(this.dataTypeComboBox);
            this.outputFormatPanel.Controls.Add(this.pageRadioButton);
            this.outputFormatPanel.Controls.Add(this.label7);
            this.outputFormatPanel.Controls.Add(this.crawlRadioButton);
            resources.ApplyResources(this.outputFormatPanel, "outputFormatPanel");
            this.outputFormatPanel.Name = "outputFormatPanel";
            // 
            // heightNumericUpDown
            // 
            resources.ApplyResources(this.heightNumericUpDown, "heightNumericUpDown");
            this.heightNumericUpDown.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.heightNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.heightNumericUpDown.Name = "heightNumericUpDown";
            this.heightNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.heightNumericUpDown.ValueChanged += new System.EventHandler(this.HeightNumericUpDownValueChanged);
            // 
            // heightLabel
            // 
            resources.ApplyResources(this.heightLabel, "heightLabel");
            this.heightLabel.Name = "heightLabel";
            // 
            // widthNumericUpDown
            // 
            resources.ApplyResources(this.widthNumericUpDown, "widthNumericUpDown");
            this.widthNumericUpDown.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.widthNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.widthNumericUpDown.Name = "widthNumericUpDown";
            this.widthNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.widthNumericUpDown.ValueChanged += new System.EventHandler(this.WidthNumericUpDownValueChanged);
            // 
            // widthLabel
            // 
            resources.ApplyResources(this.widthLabel, "widthLabel");
            this.widthLabel.Name = "widthLabel";
            // 
            // autoSizePostImageCheckBox
            // 
            resources.ApplyResources(this.autoSizePostImageCheckBox, "autoSizePostImageCheckBox");
            this.autoSizePostImageCheckBox.Name = "autoSizePostImageCheckBox";
            this.autoSizePostImageCheckBox.UseVisualStyleBackColor = true;
            this.autoSizePostImageCheckBox.CheckedChanged += new System.EventHandler(this.AutoSizePostImageCheckBoxCheckedChanged);
            // 
            // delimiterPanel
            // 
            resources.ApplyResources(this.delimiterPanel, "delimiterPanel");
            this.delimiterPanel.Controls.Add(this.delimiterBoxPanel);
            this.delimiterPanel.Controls.Add(this.delimiterTextBoxPanel);
            this.delimiterPanel.Name = "delimiterPanel";
            // 
            // delimiterBoxPanel
            // 
            this.delimiterBoxPanel.Controls.Add(this.delimiterBox);
            resources.ApplyResources(this.delimiterBoxPanel, "delimiterBoxPanel");
            this.delimiterBoxPanel.Name = "delimiterBoxPanel";
            // 
            // delimiterBox
            // 
            resources.ApplyResources(this.delimiterBox, "delimiterBox");
            this.delimiterBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.delimiterBox.FormattingEnabled = true;
            this.delimiterBox.Name = "delimiterBox";
            this.delimiterBox.SelectedIndexChanged += new System.EventHandler(this.DelimiterBoxSelectedIndexChanged);
            // 
            // delimiterTextBoxPanel
            // 
            this.delimiterTextBoxPanel.Controls.Add(this.delimiterTextBox);
            resources.ApplyResources(this.delimiterTextBoxPanel, "delimiterTextBoxPanel");
            this.delimiterTextBoxPanel.Name = "delimiterTextBoxPanel";
            // 
            // delimiterTextBox
            // 
            resources.ApplyResources(this.delimiterTextBox, "delimiterTextBox");
            this.delimiterTextBox.Name = "delimiterTextBox";
            this.delimiterTextBox.TextChanged += new System.EventHandler(this.DelimiterTextBoxTextChanged);
            // 
            // helpButtonWithToolTip3
            // 
            resources.ApplyResources(this.helpButtonWithToolTip3, "helpButtonWithToolTip3");
            this.helpButtonWithToolTip3.Name = "helpButtonWithToolTip3";
            // 
            // outputImageLocationFolderPicker
            // 
            resources.ApplyResources(this.outputImageLocationFolderPicker, "outputImageLocationFolderPicker");
            this.outputImageLocationFolderPicker.FolderName = "";
            this.outputImageLocationFolderPicker.Name = "outputImageLocationFolderPicker";
            this.outputImageLocationFolderPicker.FolderChanged += new System.Action(this.ImageFolderPickerFolderChanged);
            this.outputImageLocationFolderPicker.Validated += new System.EventHandler(this.ImageFolderPickerTextboxTextChanged);
            // 
            // outputImageLocationLabel
            // 
            resources.ApplyResources(this.outputImageLocationLabel, "outputImageLocationLabel");
            this.outputImageLocationLabel.Name = "outputImageLocationLabel";
            // 
            // delimiterLabel
            // 
            resources.ApplyResources(this.delimiterLabel, "delimiterLabel");
            this.delimiterLabel.Name = "delimiterLabel";
            // 
            // edgeLabel2
            // 
            resources.ApplyResources(this.edgeLabel2, "edgeLabel2");
            this.edgeLabel2.Name = "edgeLabel2";
            // 
            // edgeLabel1
            // 
            resources.ApplyResources(this.edgeLabel1, "edgeLabel1");
            this.edgeLabel1.Name = "edgeLabel1";
            // 
            // dataTypeComboBox
            // 
            resources.ApplyResources(this.dataTypeComboBox, "dataTypeComboBox");
            this.dataTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dataTypeComboBox.FormattingEnabled = true;
            this.dataTypeComboBox.Name = "dataTypeComboBox";
            this.dataTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.DataTypeComboBoxSelectedIndexChanged);
            // 
            // pageRadioButton
            // 
            resources.ApplyResources(this.pageRadioButton, "pageRadioButton");
            this.pageRadioButton.Name = "pageRadioButton";
            this.pageRadioButton.UseVisualStyleBackColor = true;
            this.pageRadioButton.CheckedChanged += new System.EventHandler(this.SceneTypeRadioChanged);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // crawlRadioButton
            // 
            resources.ApplyResources(this.crawlRadioButton, "crawlRadioButton");
            this.crawlRadioButton.Checked = true;
            this.crawlRadioButton.Name = "crawlRadioButton";
            this.crawlRadioButton.TabStop = true;
            this.crawlRadioButton.UseVisualStyleBackColor = true;
            this.crawlRadioButton.CheckedChanged += new System.EventHandler(this.SceneTypeRadioChanged);
            // 
            // errorProvider1
            // 
            this.errorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider1.ContainerControl = this;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.defaultImageControl1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // defaultImageControl1
            // 
            resources.ApplyResources(this.defaultImageControl1, "defaultImageControl1");
            this.defaultImageControl1.Name = "defaultImageControl1";
            this.defaultImageControl1.Options = null;
            this.defaultImageControl1.ShowDefaultImage = true;
            // 
            // OutputOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pageOutputPanel);
            this.Controls.Add(this.crawlOutputPanel);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.outputFormatPanel);
            this.Name = "OutputOptionsControl";
            this.pageOutputPanel.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.crawlOutputPanel.ResumeLayout(false);
            this.crawlOutputPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.outputFormatPanel.ResumeLayout(false);
            this.outputFormatPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.heightNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.widthNumericUpDown)).EndInit();
            this.delimiterPanel.ResumeLayout(false);
            this.delimiterBoxPanel.ResumeLayout(false);
            this.delimiterTextBoxPanel.ResumeLayout(false);
            this.delimiterTextBoxPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

        #region Interface implementations 

        bool IOptionsEditor.Visible
        {
            get
            {
                return this.Visible;
            }
            set
            {
                this.Visible = value;
            }
        }

        #endregion
    }
}

namespace Renlerix.Enterprise.SocialMedia.UserInterface.TabOptions
{
    partial class OutputOptionsControl
    {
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
    }
}
