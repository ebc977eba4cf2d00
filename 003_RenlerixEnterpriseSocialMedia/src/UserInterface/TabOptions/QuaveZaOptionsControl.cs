/*
 * Edits a QuaveZaOptions object: its connection address, port and encoding, a slot count, and a
 * list of SlotInfo entries. Assigning Options copies the object's values into the controls through
 * UpdateControls. After that, each control's event handler writes its value straight back into the
 * same object, so the control and the options share state. The toolbar buttons add or remove
 * entries in options.SlotsInfo and then rebind the list editor to that list. A new slot takes the
 * first template format not yet present, with a start that comes after the highest existing start.
 */
#region

using MivaTro.Enterprise.Infrastructure.Options;
using Renlerix.Enterprise.SocialMedia.Common.Helpers;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Properties;
using Renlerix.Enterprise.SocialMedia.UserInterface.Helpers;

using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;

#endregion


namespace Renlerix.Enterprise.SocialMedia.UserInterface.TabOptions
{
  /// <summary>
  /// Description of QuaveZaOptionsControl.
  /// </summary>
  public class QuaveZaOptionsControl : UserControl, IOptionsEditor
  {
    #region Constructors
    public QuaveZaOptionsControl()
     {
       // A fresh QuaveZaOptions gives the handlers and PrepareForDefaultOptions an object to write
       // into before Options is ever assigned.
       options = new QuaveZaOptions();
       InitializeComponent();



       Font = ApplicationFont.Font;

       // UTF8 is the only item, and the drop-down list style allows no typed entry, so it is the
       // only encoding that can be selected.
       encodingComboBox.Items.Add(Encoding.UTF8);

       // Templates that GetNextSlot checks in this order; the order decides which format a newly
       // added slot receives.
       availableSlots = new List<SlotInfo>
                          {
                            new SlotInfo
                            {Format = "<username>"},
                            new SlotInfo
                            {Format = "<message>"},
                            new SlotInfo
                            {Format = "<elapsed>"},
                            new SlotInfo
                            {Format = "<realname>"},
                            new SlotInfo
                            {Format = "<time>"},
                            new SlotInfo
                            {Format = "<date>"},
                            new SlotInfo
                            {Format = "<source>"}
                          };
     }
    #endregion


    #region Fields
    /// <summary>
    /// Read-only template list; its entries are never added to SlotsInfo themselves.
    /// </summary>
    private readonly IList<SlotInfo> availableSlots;
    private QuaveZaOptions options;

    private IContainer components;
    private Panel playbackPanel;
    private ComboBox encodingComboBox;
    private Label encodingLabel;
    private NumericUpDown portNumbericUpDown;
    private Label portLabel;
    private Label addressLabel;
    private TextBox addressTextBox;
    private MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel edgeLabel3;
    private Panel panel1;
    private MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel edgeLabel1;
    private MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor.ListViewEditor listViewEditor1;
    private ColumnHeader columnHeader1;
    private ColumnHeader columnHeader2;
    private Label numberSlotsLabel;
    private NumericUpDown numberSlotsNumericUpDown;
    private ToolStrip toolStrip2;
    private ToolStripLabel toolStripLabel1;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripButton addColumn;
    private ToolStripButton removeColumn;
    #endregion



    #region Properties
    [System.ComponentModel.Browsable(false),
     System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never),
     System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
    public IOptions Options
    {
      get { return options; }
      set
      {
        if(value is QuaveZaOptions)
        {
          options = value as QuaveZaOptions;
          // Any value that is not QuaveZaOptions, including null, is ignored and leaves the current
          // options in place.
          UpdateControls();
        }
      }
    }

    /// <summary>
    /// Explicit interface member that forwards to the control's own Visible property.
    /// </summary>
    bool IOptionsEditor.Visible
    {
      get { return Visible; }
      set { Visible = value; }
    }
    #endregion


    #region Public Methods
    /// <summary>
    /// Each chained assignment stores the default in options and shows it in the matching control
    /// in one step.
    /// </summary>
    public void PrepareForDefaultOptions()
    {
      addressTextBox.Text     = options.ConnectionInformation.Address = "localhost";
      portNumbericUpDown.Value     = options.ConnectionInformation.Port = 2002;
      encodingComboBox.SelectedItem = options.ConnectionInformation.Encoding = Encoding.UTF8;
      numberSlotsNumericUpDown.Value = options.NumberOfSlots                     = 25;

      // The rows are cleared and then rebound, but SlotsInfo itself is not emptied, so existing
      // slots survive in options.
      listViewEditor1.Items.Clear();
      listViewEditor1.SetList(options.SlotsInfo);
    }
    #endregion


    #region Protected Methods
    protected override void Dispose(bool disposing)
    {
      if(disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion


    #region Private Methods


    /// <summary>
    /// Appends the generated slot to the options list, rebinds the editor so the new row appears,
    /// and then focuses that row.
    /// </summary>
    private void AddColumnClick(object sender, EventArgs e)
    {
      var slot = GetNextSlot();

      options.SlotsInfo.Add(slot);

      listViewEditor1.SetList(options.SlotsInfo);
      listViewEditor1.FocusNewItem();
    }



    /// <summary>
    /// Runs on Validated, so the address reaches options only once focus leaves a valid text box,
    /// not on each keystroke.
    /// </summary>
    private void AddressTextBoxValidated(object sender, EventArgs e)
    {
      options.ConnectionInformation.Address = addressTextBox.Text;
    }


    /// <summary>
    /// Shows each Encoding item by its EncodingName rather than by its ToString text.
    /// </summary>
    private void EncodingComboBoxFormat(object sender, ListControlConvertEventArgs e)
    {
      var encoding = (Encoding)e.ListItem;
      e.Value = encoding.EncodingName;
    }


    private void EncodingComboBoxSelectedIndexChanged(object sender, EventArgs e)
    {
      options.ConnectionInformation.Encoding = (Encoding)encodingComboBox.SelectedItem;
    }



    /// <summary>
    /// Example: if SlotsInfo holds "&lt;Username&gt;" and "&lt;message&gt;", the lowercase Contains
    /// check skips those two templates and returns "&lt;elapsed&gt;". Once all seven templates
    /// appear, it returns the generic "Slot Format".
    /// </summary>
    private SlotInfo GetNextSlot()
    {
      foreach(var availableSlot in availableSlots)
      {
        if(options.SlotsInfo.Any(item => item.Format.ToLower().Contains(availableSlot.Format)))
          continue;

        // The returned object is a new slot built from the template in availableSlots, so the
        // template itself never goes into SlotsInfo.
        return new SlotInfo
               {
                 Start = NextPossibleStart(),
                 Format = availableSlot.Format
               };
      }

      return new SlotInfo
             {
               Start = NextPossibleStart(),
               Format = "Slot Format"
             };
    }

    /// <summary>
    /// With no slots the start is 0; otherwise it is the highest Start plus NumberOfSlots. For
    /// example, starts 0 and 25 with NumberOfSlots 25 give 50.
    /// </summary>
    private int NextPossibleStart()
    {
      if(!options.SlotsInfo.Any())
        return 0;

      return options.NumberOfSlots + options.SlotsInfo.Max(a => a.Start);
    }


    private void NumberSlotsNumericUpDownValueChanged(object sender, EventArgs e)
    {
      options.NumberOfSlots = (int)numberSlotsNumericUpDown.Value;
    }


    private void PortNumbericUpDownValidated(object sender, EventArgs e)
    {
      options.ConnectionInformation.Port = (int)portNumbericUpDown.Value;
    }




    /// <summary>
    /// Each selected row's Tag is cast to SlotInfo and removed from the options list, and then the
    /// editor is rebound once.
    /// </summary>
    private void RemoveColumnClick(object sender, EventArgs e)
    {
      foreach(var item in listViewEditor1.SelectedItems.Cast<ListViewItem>())
      {
        var slot = (SlotInfo)item.Tag;
        options.SlotsInfo.Remove(slot);
      }

      listViewEditor1.SetList(options.SlotsInfo);
    }


    /// <summary>
    /// Encoding is written as UTF8 into both the options and the combo box, whatever value the
    /// options held before.
    /// </summary>
    private void UpdateControls()
    {
      addressTextBox.Text = options.ConnectionInformation.Address;
      portNumbericUpDown.Value = options.ConnectionInformation.Port;
      encodingComboBox.SelectedItem = options.ConnectionInformation.Encoding = Encoding.UTF8;

      numberSlotsNumericUpDown.Value = options.NumberOfSlots;

      listViewEditor1.SetList(options.SlotsInfo);
    }


    /// <summary>
    /// Designer-built layout. Layout is suspended while the children are added, and the handlers
    /// are wired here. The port is capped at 65535 and the slot count at 200.
    /// </summary>
    private void InitializeComponent()
    {
      var resources = new ComponentResourceManager(typeof(QuaveZaOptionsControl));
      playbackPanel = new Panel();
      encodingComboBox = new ComboBox();
      encodingLabel = new Label();
      portNumbericUpDown = new NumericUpDown();
      portLabel = new Label();
      addressLabel = new Label();
      addressTextBox = new TextBox();
      edgeLabel3 = new MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel();
      panel1 = new Panel();
      toolStrip2 = new ToolStrip();
      toolStripLabel1 = new ToolStripLabel();
      toolStripSeparator1 = new ToolStripSeparator();
      addColumn = new ToolStripButton();
      removeColumn = new ToolStripButton();
      numberSlotsNumericUpDown = new NumericUpDown();
      numberSlotsLabel = new Label();
      listViewEditor1 = new MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor.ListViewEditor();
      columnHeader1 = new ColumnHeader();
      columnHeader2 = new ColumnHeader();
      edgeLabel1 = new MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel();
      playbackPanel.SuspendLayout();
      ((ISupportInitialize)portNumbericUpDown).BeginInit();
      panel1.SuspendLayout();
      toolStrip2.SuspendLayout();
      ((ISupportInitialize)numberSlotsNumericUpDown).BeginInit();
      SuspendLayout();
      // 
      // playbackPanel
      // 
      resources.ApplyResources(playbackPanel, "playbackPanel");
      playbackPanel.Controls.Add(encodingComboBox);
      playbackPanel.Controls.Add(encodingLabel);
      playbackPanel.Controls.Add(portNumbericUpDown);
      playbackPanel.Controls.Add(portLabel);
      playbackPanel.Controls.Add(addressLabel);
      playbackPanel.Controls.Add(addressTextBox);
      playbackPanel.Controls.Add(edgeLabel3);
      playbackPanel.Name = "playbackPanel";
      // 
      // encodingComboBox
      // 
      resources.ApplyResources(encodingComboBox, "encodingComboBox");
      encodingComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
      encodingComboBox.FormattingEnabled = true;
      encodingComboBox.Name = "encodingComboBox";
      encodingComboBox.SelectedIndexChanged += EncodingComboBoxSelectedIndexChanged;
      encodingComboBox.Format += EncodingComboBoxFormat;
      // 
      // encodingLabel
      // 
      resources.ApplyResources(encodingLabel, "encodingLabel");
      encodingLabel.Name = "encodingLabel";
      // 
      // portNumbericUpDown
      // 
      resources.ApplyResources(portNumbericUpDown, "portNumbericUpDown");
      portNumbericUpDown.Maximum = new decimal(new[] {65535, 0, 0, 0});
      portNumbericUpDown.Name = "portNumbericUpDown";
      portNumbericUpDown.Value = new decimal(new[] {2002, 0, 0, 0});
      portNumbericUpDown.Validated += PortNumbericUpDownValidated;
      // 
      // portLabel
      // 
      resources.ApplyResources(portLabel, "portLabel");
      portLabel.Name = "portLabel";
      // 
      // addressLabel
      // 
      resources.ApplyResources(addressLabel, "addressLabel");
      addressLabel.Name = "addressLabel";
      // 
      // addressTextBox
      // 
      resources.ApplyResources(addressTextBox, "addressTextBox");
      addressTextBox.Name = "addressTextBox";
      addressTextBox.Validated += AddressTextBoxValidated;
      // 
      // edgeLabel3
      // 
      resources.ApplyResources(edgeLabel3, "edgeLabel3");
      edgeLabel3.Name = "edgeLabel3";
      edgeLabel3.TabStop = false;
      // 
      // panel1
      // 
      resources.ApplyResources(panel1, "panel1");
      panel1.Controls.Add(toolStrip2);
      panel1.Controls.Add(numberSlotsNumericUpDown);
      panel1.Controls.Add(numberSlotsLabel);
      panel1.Controls.Add(listViewEditor1);
      panel1.Controls.Add(edgeLabel1);
      panel1.Name = "panel1";
      // 
      // toolStrip2
      // 
      resources.ApplyResources(toolStrip2, "toolStrip2");
      toolStrip2.GripStyle = ToolStripGripStyle.Hidden;
      toolStrip2.Items.AddRange(new ToolStripItem[] {toolStripLabel1, toolStripSeparator1, addColumn, removeColumn});
      toolStrip2.Name = "toolStrip2";
      toolStrip2.RenderMode = ToolStripRenderMode.System;
      // 
      // toolStripLabel1
      // 
      resources.ApplyResources(toolStripLabel1, "toolStripLabel1");
      toolStripLabel1.Image = Resources.column;
      toolStripLabel1.Name = "toolStripLabel1";
      // 
      // toolStripSeparator1
      // 
      resources.ApplyResources(toolStripSeparator1, "toolStripSeparator1");
      toolStripSeparator1.Name = "toolStripSeparator1";
      // 
      // addColumn
      // 
      resources.ApplyResources(addColumn, "addColumn");
      addColumn.Image = Resources.add2;
      addColumn.Name = "addColumn";
      addColumn.Click += AddColumnClick;
      // 
      // removeColumn
      // 
      resources.ApplyResources(removeColumn, "removeColumn");
      removeColumn.Image = Resources.delete_gray;
      removeColumn.Name = "removeColumn";
      removeColumn.Click += RemoveColumnClick;
      // 
      // numberSlotsNumericUpDown
      // 
      resources.ApplyResources(numberSlotsNumericUpDown, "numberSlotsNumericUpDown");
      numberSlotsNumericUpDown.Maximum = new decimal(new[] {200, 0, 0, 0});
      numberSlotsNumericUpDown.Name = "numberSlotsNumericUpDown";
      numberSlotsNumericUpDown.Value = new decimal(new[] {25, 0, 0, 0});
      numberSlotsNumericUpDown.ValueChanged += NumberSlotsNumericUpDownValueChanged;
      // 
      // numberSlotsLabel
      // 
      resources.ApplyResources(numberSlotsLabel, "numberSlotsLabel");
      numberSlotsLabel.Name = "numberSlotsLabel";
      // 
      // listViewEditor1
      // 
      resources.ApplyResources(listViewEditor1, "listViewEditor1");
      listViewEditor1.Columns.AddRange(new[] {columnHeader1, columnHeader2});
      listViewEditor1.FilterContext = null;
      listViewEditor1.FullRowSelect = true;
      listViewEditor1.Name = "listViewEditor1";
      listViewEditor1.ObjectFilter = null;
      listViewEditor1.OwnerDraw = true;
      listViewEditor1.PropertyFilter = null;
      listViewEditor1.UseCompatibleStateImageBehavior = false;
      listViewEditor1.View = View.Details;
      // 
      // columnHeader1
      // 
      resources.ApplyResources(columnHeader1, "columnHeader1");
      // 
      // columnHeader2
      // 
      resources.ApplyResources(columnHeader2, "columnHeader2");
      // 
      // edgeLabel1
      // 
      resources.ApplyResources(edgeLabel1, "edgeLabel1");
      edgeLabel1.Name = "edgeLabel1";
      edgeLabel1.TabStop = false;
      // 
      // QuaveZaOptionsControl
      // 
      resources.ApplyResources(this, "$this");
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(panel1);
      Controls.Add(playbackPanel);
      Name = "QuaveZaOptionsControl";
      playbackPanel.ResumeLayout(false);
      playbackPanel.PerformLayout();
      ((ISupportInitialize)portNumbericUpDown).EndInit();
      panel1.ResumeLayout(false);
      panel1.PerformLayout();
      toolStrip2.ResumeLayout(false);
      toolStrip2.PerformLayout();
      ((ISupportInitialize)numberSlotsNumericUpDown).EndInit();
      ResumeLayout(false);
    }
    #endregion
  }
}
