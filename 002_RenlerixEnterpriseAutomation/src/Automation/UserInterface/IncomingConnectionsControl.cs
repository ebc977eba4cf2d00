/*
 * A Windows Forms control that shows an AutomationManager's incoming connections in an upper list
 * and a log of the commands they receive in a lower list. Initialize must run before use: it
 * stores the manager, subscribes to its status, command and response events, fills the upper list
 * and builds the two editor dialogs, all of which the click handlers rely on. Adding, deleting,
 * editing or toggling startup on a connection saves the manager's settings and then refreshes the
 * list. After a change to the selection or a connection's state, UpdateControls recomputes which
 * actions are available. Manager events are passed to the UI thread before they touch any control,
 * and each received command adds a log row that is filled in later when its response is sent.
 */
namespace Renlerix.Enterprise.Automation.Automation.UserInterface
{
  using System;
  using System.ComponentModel;
  using System.Windows.Forms;
  using Renlerix.Enterprise.Automation.Automation.Connections;
  using Renlerix.Enterprise.Automation.Devices.UserInterface;
  using Renlerix.Enterprise.Automation.Properties;
  using MivaTro.Enterprise.Infrastructure.Resources;
  using MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor;
  using MivaTro.Enterprise.Infrastructure.UserInterface.ObjectEditor;
  using MivaTro.Enterprise.Infrastructure.Xml;

  public class IncomingConnectionsControl : UserControl
  {
    /// <summary>
    /// Sub-item positions in a command log row, matching the column order Time, Connection,
    /// Command, Response, Duration; index 0 is the item's own Text, which holds the time.
    /// </summary>
    private const int CommandIndex = 2;

    private const int ConnectionIndex = 1;

    private const int DurationIndex = 4;

    /// <summary>
    /// Cap on command log rows: adding the 1001st row removes row 0, so the log keeps the newest
    /// 1000.
    /// </summary>
    private const int MaximumItemCount = 1000;

    private const int ResponseIndex = 3;

    /// <summary>
    /// Set by Initialize; the button and menu handlers use it to reach the connection collection
    /// and to save settings.
    /// </summary>
    private AutomationManager automationManager;

    /// <summary>
    /// One dialog per connection type, created in Initialize and reused for both adding and
    /// editing.
    /// </summary>
    private ObjectEditorForm<IncomingNetworkConnection> networkConnectionForm;

    private ObjectEditorForm<IncomingSerialGpiConnection> serialGpiConnectionForm;

    /// <summary>
    /// Last text passed to the tooltip, so SetToolTip runs only when the hovered item changes
    /// rather than on every mouse move.
    /// </summary>
    private string toolTipText = string.Empty;

    /// <summary>
    /// Replaces the designer's literal texts with resource strings, and bolds three items using the
    /// control's current Font. The focus handlers enable Copy only while the command log has focus.
    /// </summary>
    public IncomingConnectionsControl()
    {
      InitializeComponent();

      connectionsLabel.Text = Resources.IncomingConnectionsText;
      connectionsLabel.Font = new System.Drawing.Font(Font, System.Drawing.FontStyle.Bold);
      addNetworkButton.Text = Resources.AddNetworkText;
      addSerialGpiButton.Text = Resources.AddSerialGpiText;
      editButton.Text = Resources.EditText;
      editConnectionMenu.Text = Resources.EditConnectionText;
      editConnectionMenu.Font = new System.Drawing.Font(Font, System.Drawing.FontStyle.Bold);
      deleteButton.Text = Resources.DeleteText;
      deleteConnectionMenu.Text = Resources.DeleteConnectionText;
      enableButton.Text = Resources.EnableText;
      enableMenu.Text = Resources.EnableText;
      disableButton.Text = Resources.DisableText;
      disableMenu.Text = Resources.DisableText;
      enableOnStartupMenu.Text = Resources.EnableOnStartupText;

      commandsButton.Text = Resources.CommandsReceivedText;
      commandsButton.Font = new System.Drawing.Font(Font, System.Drawing.FontStyle.Bold);
      copyCommandsMenu.Text = Resources.CopyCommandsText;

      timeColumn.Text = Resources.TimeText;
      connectionColumn.Text = Resources.ConnectionText;
      commandColumn.Text = Resources.CommandText;
      responseColumn.Text = Resources.ResponseText;
      durationColumn.Text = Resources.DurationText;

      commandListView.GotFocus += CommandListViewGotFocus;
      commandListView.LostFocus += CommandListViewLostFocus;
    }

    /// <summary>
    /// MultiSelect is off, so this is the single selected row's connection. It is null when nothing
    /// is selected or the Tag is not an IncomingConnection.
    /// </summary>
    private IncomingConnection SelectedConnection
    {
      get
      {
        return listView.SelectedItems.Count != 0 ? listView.SelectedItems[0].Tag as IncomingConnection : null;
      }
    }

    /// <summary>
    /// ResetItems must follow the assignment above because it reads automationManager's collection.
    /// </summary>
    public void Initialize(AutomationManager manager)
    {
      automationManager = manager;
      manager.StatusChanged += ManagerIncomingStatusChanged;
      manager.IncomingCommandReceived += ManagerIncomingCommandReceived;
      manager.IncomingResponseSent += ManagerIncomingResponseSent;

      ResetItems();

      // Setup editor for network connections.
      var networkConnectionEditor = new IncomingNetworkConnectionEditor();
      networkConnectionForm = new ObjectEditorForm<IncomingNetworkConnection>(networkConnectionEditor);

      var serialGpiEditor = new IncomingSerialGpiConnectionEditor();
      serialGpiConnectionForm = new ObjectEditorForm<IncomingSerialGpiConnection>(serialGpiEditor);
    }

    /// <summary>
    /// A new ListViewItem has one sub-item, so for five columns the loop adds four empty ones; this
    /// makes indexes 1 to 4 valid here and in UpdateResponse. Response and Duration stay empty
    /// until the response arrives. BeginUpdate and EndUpdate hold off repainting while the row is
    /// added, trimmed and reselected.
    /// </summary>
    private void AddCommand(CommandData command)
    {
      commandListView.BeginUpdate();
      var item = new ListViewItem { Tag = command, Text = command.Time.ToString("T") };
      for (var index = item.SubItems.Count; index < commandListView.Columns.Count; ++index)
      {
        item.SubItems.Add(string.Empty);
      }

      item.SubItems[ConnectionIndex].Text = command.Connection;
      item.SubItems[CommandIndex].Text = command.Command;
      commandListView.Items.Add(item);
      if (commandListView.Items.Count > MaximumItemCount)
      {
        commandListView.Items.RemoveAt(0);
      }

      // Clears the old selection so that only the newest row ends up selected.
      if (commandListView.SelectedItems.Count > 0)
      {
        foreach (var selectedItem in commandListView.SelectedItems)
        {
          ((ListViewItem)selectedItem).Selected = false;
        }
      }

      // Selects the new row only while the log is visible, but EnsureVisible below always scrolls
      // to it.
      if (commandListView.Visible)
      {
        item.Selected = true;
      }

      item.EnsureVisible();
      commandListView.EndUpdate();
    }

    /// <summary>
    /// The new connection is appended to the collection, and ResetItems lists the collection in
    /// order, so selecting the last row selects the connection just added.
    /// </summary>
    private void AddNetworkButtonClick(object sender, EventArgs e)
    {
      var connection = new IncomingNetworkConnection();
      if (networkConnectionForm.AddObject(connection) == DialogResult.OK)
      {
        automationManager.IncomingConnections.Add(connection);
        automationManager.SaveSettings();
        ResetItems();
        listView.Items[listView.Items.Count - 1].Selected = true;
      }
    }

    private void AddSerialGpiButtonClick(object sender, EventArgs e)
    {
      var connection = new IncomingSerialGpiConnection();
      if (serialGpiConnectionForm.AddObject(connection) == DialogResult.OK)
      {
        automationManager.IncomingConnections.Add(connection);
        automationManager.SaveSettings();
        ResetItems();
        listView.Items[listView.Items.Count - 1].Selected = true;
      }
    }

    private void CommandListViewGotFocus(object sender, EventArgs e)
    {
      copyCommandsMenu.Enabled = true;
    }

    private void CommandListViewLostFocus(object sender, EventArgs e)
    {
      copyCommandsMenu.Enabled = false;
    }

    private void CopyCommandsMenuClick(object sender, EventArgs e)
    {
      DeviceManagerControl.CopyCommands(commandListView);
    }

    /// <summary>
    /// Only disabled connections can be deleted, which matches UpdateControls. The connection is
    /// removed and settings are saved only after the user confirms with OK.
    /// </summary>
    private void DeleteControlClick(object sender, EventArgs e)
    {
      var connection = SelectedConnection;
      if (connection == null || connection.Enabled)
      {
        return;
      }

      var caption = Resources.DeleteAutomationConnectionTitle;
      if (MessageBox.Show(
        string.Format(Resources.DeleteAutomationConnectionMessage, connection.Name),
        caption,
        MessageBoxButtons.OKCancel,
        MessageBoxIcon.Question) == DialogResult.OK)
      {
        automationManager.IncomingConnections.Remove(connection);
        automationManager.SaveSettings();
        ResetItems();
      }
    }

    /// <summary>
    /// Both disable controls are greyed out before Disable runs so they cannot be clicked again
    /// meanwhile; UpdateControls then sets every button from the connection's new state. Settings
    /// are not saved here.
    /// </summary>
    private void DisableControlClick(object sender, EventArgs e)
    {
      var connection = SelectedConnection;
      if (connection == null)
      {
        return;
      }

      disableButton.Enabled = false;
      disableMenu.Enabled = false;
      connection.Disable();
      listView.RefreshItems();
      UpdateControls();
    }

    /// <summary>
    /// Also wired to double-clicking the list. The dialog edits an XML clone, so Cancel leaves the
    /// live connection untouched; only OK copies the edited properties back and saves. Enabled
    /// connections are ignored.
    /// </summary>
    private void EditControlClick(object sender, EventArgs e)
    {
      var connection = SelectedConnection;
      if (connection == null || connection.Enabled)
      {
        return;
      }

      if (connection is IncomingNetworkConnection)
      {
        var originalConnection = connection as IncomingNetworkConnection;
        var copiedConnection = originalConnection.CloneThroughXml();
        if (networkConnectionForm.EditObject(copiedConnection) == DialogResult.OK)
        {
          originalConnection.CopyPropertiesFrom(copiedConnection);
          automationManager.SaveSettings();
          listView.RefreshItems();
        }
      }
      else if (connection is IncomingSerialGpiConnection)
      {
        var originalConnection = connection as IncomingSerialGpiConnection;
        var copiedConnection = originalConnection.CloneThroughXml();
        if (serialGpiConnectionForm.EditObject(copiedConnection) == DialogResult.OK)
        {
          originalConnection.CopyPropertiesFrom(copiedConnection);
          automationManager.SaveSettings();
          listView.RefreshItems();
        }
      }
    }

    /// <summary>
    /// Mirrors DisableControlClick: the enable controls are greyed out first, then the state is
    /// refreshed after Enable.
    /// </summary>
    private void EnableControlClick(object sender, EventArgs e)
    {
      var connection = SelectedConnection;
      if (connection == null)
      {
        return;
      }

      enableButton.Enabled = false;
      enableMenu.Enabled = false;
      connection.Enable();
      listView.RefreshItems();
      UpdateControls();
    }

    /// <summary>
    /// Flips the startup flag and saves it; UpdateControls enables this menu only when a connection
    /// is selected.
    /// </summary>
    private void EnableOnStartupMenuClick(object sender, EventArgs e)
    {
      var connection = SelectedConnection;
      connection.EnableOnStartup = !connection.EnableOnStartup;
      automationManager.SaveSettings();
      UpdateControls();
      listView.RefreshItems();
    }

    /// <summary>
    /// Matches by reference on the Tag and scans from the newest row backwards. It returns null
    /// once the command's row has been trimmed by the 1000-row cap.
    /// </summary>
    private ListViewItem FindCommandItem(CommandData command)
    {
      for (var i = commandListView.Items.Count - 1; i >= 0; --i)
      {
        var item = commandListView.Items[i];
        if (item.Tag == command)
        {
          return item;
        }
      }

      return null;
    }

    private void IncomingConnectionsControlFontChanged(object sender, EventArgs e)
    {
      connectionsLabel.Font = new System.Drawing.Font(Font, System.Drawing.FontStyle.Bold);
      editConnectionMenu.Font = new System.Drawing.Font(Font, System.Drawing.FontStyle.Bold);
      commandsButton.Font = new System.Drawing.Font(Font, System.Drawing.FontStyle.Bold);
    }

    /// <summary>
    /// Shows the hovered connection's Description, or an empty tooltip when the pointer is over no
    /// row.
    /// </summary>
    private void ListViewMouseMove(object sender, MouseEventArgs e)
    {
      var item = listView.GetItemAt(e.X, e.Y);
      var text = string.Empty;
      if (item != null)
      {
        text = (item.Tag as IncomingConnection).Description;
      }

      if (toolTipText != text)
      {
        toolTipText = text;
        toolTip.SetToolTip(listView, toolTipText);
      }
    }

    private void ListViewSelectedIndexChanged(object sender, EventArgs e)
    {
      UpdateControls();
    }

    /// <summary>
    /// Reads LastCommand on the raising thread, then adds the row on the UI thread; Invoke blocks
    /// the caller until AddCommand completes.
    /// </summary>
    private void ManagerIncomingCommandReceived(IncomingConnection connection)
    {
      var command = connection.LastCommand;
      if (this.InvokeRequired)
      {
        this.Invoke(new Action<CommandData>(AddCommand), new object[] { command });
        return;
      }

      AddCommand(command);
    }

    /// <summary>
    /// Same marshalling as for received commands, but it fills in the existing row instead of
    /// adding one.
    /// </summary>
    private void ManagerIncomingResponseSent(IncomingConnection connection)
    {
      var command = connection.LastCommand;
      if (this.InvokeRequired)
      {
        this.Invoke(new Action<CommandData>(UpdateResponse), new object[] { command });
        return;
      }

      UpdateResponse(command);
    }

    /// <summary>
    /// Always goes through Invoke, which blocks the raising thread until UpdateStatus finishes on
    /// the UI thread.
    /// </summary>
    private void ManagerIncomingStatusChanged(AutomationConnection connection)
    {
      Invoke(new Action<AutomationConnection>(UpdateStatus), new object[] { connection });
    }

    private void RefreshItems()
    {
      listView.RefreshItems();
    }

    /// <summary>
    /// Rebinds the upper list to the manager's collection; UpdateControls follows because rebinding
    /// can change the selection.
    /// </summary>
    private void ResetItems()
    {
      listView.SetList(automationManager.IncomingConnections, typeof(IncomingConnection));
      UpdateControls();
    }

    /// <summary>
    /// With no selection everything is off except Add. For a disabled connection Edit, Delete and
    /// Enable are on; for an enabled one only Disable is on. The startup item is enabled for any
    /// selection and checked from its flag, and each menu item copies its button's state.
    /// </summary>
    private void UpdateControls()
    {
      var connection = SelectedConnection;
      var valid = connection != null;
      var enabled = false;
      var enableOnStartup = false;
      if (valid)
      {
        enabled = connection.Enabled;
        enableOnStartup = connection.EnableOnStartup;
      }

      editButton.Enabled = valid && !enabled;
      editConnectionMenu.Enabled = editButton.Enabled;
      deleteButton.Enabled = valid && !enabled;
      deleteConnectionMenu.Enabled = deleteButton.Enabled;
      enableButton.Enabled = valid && !enabled;
      enableMenu.Enabled = enableButton.Enabled;
      disableButton.Enabled = valid && enabled;
      disableMenu.Enabled = disableButton.Enabled;
      enableOnStartupMenu.Checked = enableOnStartup;
      enableOnStartupMenu.Enabled = valid;
    }

    /// <summary>
    /// Returns silently if the row is gone. Duration is shown in seconds with the "F" format, so
    /// 1.5 s becomes "1.50" under the current culture.
    /// </summary>
    private void UpdateResponse(CommandData command)
    {
      var item = FindCommandItem(command);
      if (item == null)
      {
        return;
      }

      item.SubItems[ResponseIndex].Text = command.Response;
      item.SubItems[DurationIndex].Text = command.Duration.TotalSeconds.ToString("F");
    }

    /// <summary>
    /// Shows the connection that last changed, its status image and name, its description and the
    /// local time of the update. It then repaints the list so the row reflects the new status.
    /// </summary>
    private void UpdateStatus(AutomationConnection connection)
    {
      connectionLabel.Text = connection.Name;
      statusLabel.Image = connection.Status.GetImage();
      statusLabel.Text = connection.Status.GetName();
      descriptionLabel.Text = connection.Description;
      timeLabel.Text = DateTime.Now.ToString("T");
      RefreshItems();
    }

    /// <summary>
    /// components holds the image list, both context menus and the tooltip created in
    /// InitializeComponent.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// Docking is laid out from the last-added control to the first. toolStrip therefore takes the
    /// top edge, followed by listView, splitter, statusStrip at the bottom and commandsToolStrip,
    /// and commandListView fills the remaining space.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IncomingConnectionsControl));
      this.imageList = new System.Windows.Forms.ImageList(this.components);
      this.toolStrip = new System.Windows.Forms.ToolStrip();
      this.connectionsLabel = new System.Windows.Forms.ToolStripLabel();
      this.addNetworkButton = new System.Windows.Forms.ToolStripButton();
      this.addSerialGpiButton = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.editButton = new System.Windows.Forms.ToolStripButton();
      this.deleteButton = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.enableButton = new System.Windows.Forms.ToolStripButton();
      this.disableButton = new System.Windows.Forms.ToolStripButton();
      this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.editConnectionMenu = new System.Windows.Forms.ToolStripMenuItem();
      this.deleteConnectionMenu = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
      this.enableMenu = new System.Windows.Forms.ToolStripMenuItem();
      this.disableMenu = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
      this.enableOnStartupMenu = new System.Windows.Forms.ToolStripMenuItem();
      this.toolTip = new System.Windows.Forms.ToolTip(this.components);
      this.listView = new MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor.ListViewEditor();
      this.commandListView = new System.Windows.Forms.ListView();
      this.timeColumn = new System.Windows.Forms.ColumnHeader();
      this.connectionColumn = new System.Windows.Forms.ColumnHeader();
      this.commandColumn = new System.Windows.Forms.ColumnHeader();
      this.responseColumn = new System.Windows.Forms.ColumnHeader();
      this.durationColumn = new System.Windows.Forms.ColumnHeader();
      this.commandsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.copyCommandsMenu = new System.Windows.Forms.ToolStripMenuItem();
      this.commandsButton = new System.Windows.Forms.ToolStripDropDownButton();
      this.commandsToolStrip = new System.Windows.Forms.ToolStrip();
      this.statusStrip = new System.Windows.Forms.StatusStrip();
      this.connectionLabel = new System.Windows.Forms.ToolStripStatusLabel();
      this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
      this.descriptionLabel = new System.Windows.Forms.ToolStripStatusLabel();
      this.timeLabel = new System.Windows.Forms.ToolStripStatusLabel();
      this.splitter = new System.Windows.Forms.Splitter();
      this.toolStrip.SuspendLayout();
      this.contextMenuStrip.SuspendLayout();
      this.commandsMenu.SuspendLayout();
      this.commandsToolStrip.SuspendLayout();
      this.statusStrip.SuspendLayout();
      this.SuspendLayout();
      // 
      // imageList
      // 
      this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
      this.imageList.ImageSize = new System.Drawing.Size(32, 32);
      this.imageList.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // toolStrip
      // 
      this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.toolStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
      this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectionsLabel,
            this.addNetworkButton,
            this.addSerialGpiButton,
            this.toolStripSeparator2,
            this.editButton,
            this.deleteButton,
            this.toolStripSeparator1,
            this.enableButton,
            this.disableButton});
      this.toolStrip.Location = new System.Drawing.Point(0, 0);
      this.toolStrip.Name = "toolStrip";
      this.toolStrip.Padding = new System.Windows.Forms.Padding(0, 3, 1, 3);
      this.toolStrip.ShowItemToolTips = false;
      this.toolStrip.Size = new System.Drawing.Size(697, 37);
      this.toolStrip.TabIndex = 0;
      this.toolStrip.Text = "toolStrip1";
      // 
      // connectionsLabel
      // 
      this.connectionsLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.connectionsLabel.Name = "connectionsLabel";
      this.connectionsLabel.Size = new System.Drawing.Size(149, 28);
      this.connectionsLabel.Text = "Incoming Connections";
      // 
      // addNetworkButton
      // 
      this.addNetworkButton.Image = global::Renlerix.Enterprise.Automation.Properties.Resources.network_24;
      this.addNetworkButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.addNetworkButton.Name = "addNetworkButton";
      this.addNetworkButton.Size = new System.Drawing.Size(97, 28);
      this.addNetworkButton.Text = "Add Network";
      this.addNetworkButton.Click += new System.EventHandler(this.AddNetworkButtonClick);
      // 
      // addSerialGpiButton
      // 
      this.addSerialGpiButton.Image = global::Renlerix.Enterprise.Automation.Properties.Resources.serial_24;
      this.addSerialGpiButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.addSerialGpiButton.Name = "addSerialGpiButton";
      this.addSerialGpiButton.Size = new System.Drawing.Size(103, 28);
      this.addSerialGpiButton.Text = "Add Serial GPI";
      this.addSerialGpiButton.Click += new System.EventHandler(this.AddSerialGpiButtonClick);
      // 
      // toolStripSeparator2
      // 
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      this.toolStripSeparator2.Size = new System.Drawing.Size(6, 31);
      // 
      // editButton
      // 
      this.editButton.Enabled = false;
      this.editButton.Image = global::Renlerix.Enterprise.Automation.Properties.Resources.preferences_24;
      this.editButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.editButton.Name = "editButton";
      this.editButton.Size = new System.Drawing.Size(53, 28);
      this.editButton.Text = "Edit";
      this.editButton.Click += new System.EventHandler(this.EditControlClick);
      // 
      // deleteButton
      // 
      this.deleteButton.Enabled = false;
      this.deleteButton.Image = ((System.Drawing.Image)(resources.GetObject("deleteButton.Image")));
      this.deleteButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.deleteButton.Name = "deleteButton";
      this.deleteButton.Size = new System.Drawing.Size(66, 28);
      this.deleteButton.Text = "Delete";
      this.deleteButton.Click += new System.EventHandler(this.DeleteControlClick);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(6, 31);
      // 
      // enableButton
      // 
      this.enableButton.Enabled = false;
      this.enableButton.Image = ((System.Drawing.Image)(resources.GetObject("enableButton.Image")));
      this.enableButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.enableButton.Name = "enableButton";
      this.enableButton.Size = new System.Drawing.Size(67, 28);
      this.enableButton.Text = "Enable";
      this.enableButton.Click += new System.EventHandler(this.EnableControlClick);
      // 
      // disableButton
      // 
      this.disableButton.Enabled = false;
      this.disableButton.Image = global::Renlerix.Enterprise.Automation.Properties.Resources.disable_gray_24;
      this.disableButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.disableButton.Name = "disableButton";
      this.disableButton.Size = new System.Drawing.Size(69, 28);
      this.disableButton.Text = "Disable";
      this.disableButton.Click += new System.EventHandler(this.DisableControlClick);
      // 
      // contextMenuStrip
      // 
      this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editConnectionMenu,
            this.deleteConnectionMenu,
            this.toolStripMenuItem2,
            this.enableMenu,
            this.disableMenu,
            this.toolStripMenuItem1,
            this.enableOnStartupMenu});
      this.contextMenuStrip.Name = "contextMenuStrip";
      this.contextMenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
      this.contextMenuStrip.Size = new System.Drawing.Size(163, 126);
      // 
      // editConnectionMenu
      // 
      this.editConnectionMenu.Enabled = false;
      this.editConnectionMenu.Image = global::Renlerix.Enterprise.Automation.Properties.Resources.preferences;
      this.editConnectionMenu.Name = "editConnectionMenu";
      this.editConnectionMenu.Size = new System.Drawing.Size(162, 22);
      this.editConnectionMenu.Text = "Edit Connection";
      this.editConnectionMenu.Click += new System.EventHandler(this.EditControlClick);
      // 
      // deleteConnectionMenu
      // 
      this.deleteConnectionMenu.Enabled = false;
      this.deleteConnectionMenu.Image = ((System.Drawing.Image)(resources.GetObject("deleteConnectionMenu.Image")));
      this.deleteConnectionMenu.Name = "deleteConnectionMenu";
      this.deleteConnectionMenu.Size = new System.Drawing.Size(162, 22);
      this.deleteConnectionMenu.Text = "Delete Connection";
      this.deleteConnectionMenu.Click += new System.EventHandler(this.DeleteControlClick);
      // 
      // toolStripMenuItem2
      // 
      this.toolStripMenuItem2.Name = "toolStripMenuItem2";
      this.toolStripMenuItem2.Size = new System.Drawing.Size(159, 6);
      // 
      // enableMenu
      // 
      this.enableMenu.Enabled = false;
      this.enableMenu.Image = global::Renlerix.Enterprise.Automation.Properties.Resources.check;
      this.enableMenu.Name = "enableMenu";
      this.enableMenu.Size = new System.Drawing.Size(162, 22);
      this.enableMenu.Text = "Enable";
      this.enableMenu.Click += new System.EventHandler(this.EnableControlClick);
      // 
      // disableMenu
      // 
      this.disableMenu.Enabled = false;
      this.disableMenu.Image = global::Renlerix.Enterprise.Automation.Properties.Resources.disable_gray;
      this.disableMenu.Name = "disableMenu";
      this.disableMenu.Size = new System.Drawing.Size(162, 22);
      this.disableMenu.Text = "Disable";
      this.disableMenu.Click += new System.EventHandler(this.DisableControlClick);
      // 
      // toolStripMenuItem1
      // 
      this.toolStripMenuItem1.Name = "toolStripMenuItem1";
      this.toolStripMenuItem1.Size = new System.Drawing.Size(159, 6);
      // 
      // enableOnStartupMenu
      // 
      this.enableOnStartupMenu.Enabled = false;
      this.enableOnStartupMenu.Name = "enableOnStartupMenu";
      this.enableOnStartupMenu.Size = new System.Drawing.Size(162, 22);
      this.enableOnStartupMenu.Text = "Enable on Startup";
      this.enableOnStartupMenu.Click += new System.EventHandler(this.EnableOnStartupMenuClick);
      // 
      // listView
      // 
      this.listView.ContextMenuStrip = this.contextMenuStrip;
      this.listView.Dock = System.Windows.Forms.DockStyle.Top;
      this.listView.FilterContext = null;
      this.listView.FullRowSelect = true;
      this.listView.Location = new System.Drawing.Point(0, 37);
      this.listView.MultiSelect = false;
      this.listView.Name = "listView";
      this.listView.ObjectFilter = null;
      this.listView.OwnerDraw = true;
      this.listView.PropertyFilter = null;
      this.listView.Size = new System.Drawing.Size(697, 132);
      this.listView.SmallImageList = this.imageList;
      this.listView.TabIndex = 1;
      this.listView.UseCompatibleStateImageBehavior = false;
      this.listView.View = System.Windows.Forms.View.Details;
      this.listView.SelectedIndexChanged += new System.EventHandler(this.ListViewSelectedIndexChanged);
      this.listView.DoubleClick += new System.EventHandler(this.EditControlClick);
      this.listView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ListViewMouseMove);
      // 
      // commandListView
      // 
      this.commandListView.BackColor = System.Drawing.SystemColors.ControlText;
      this.commandListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.timeColumn,
            this.connectionColumn,
            this.commandColumn,
            this.responseColumn,
            this.durationColumn});
      this.commandListView.ContextMenuStrip = this.commandsMenu;
      this.commandListView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.commandListView.ForeColor = System.Drawing.SystemColors.Control;
      this.commandListView.FullRowSelect = true;
      this.commandListView.HideSelection = false;
      this.commandListView.Location = new System.Drawing.Point(0, 198);
      this.commandListView.Name = "commandListView";
      this.commandListView.Size = new System.Drawing.Size(697, 193);
      this.commandListView.TabIndex = 4;
      this.commandListView.UseCompatibleStateImageBehavior = false;
      this.commandListView.View = System.Windows.Forms.View.Details;
      // 
      // timeColumn
      // 
      this.timeColumn.Text = "Time";
      this.timeColumn.Width = 100;
      // 
      // connectionColumn
      // 
      this.connectionColumn.Text = "Connection";
      this.connectionColumn.Width = 100;
      // 
      // commandColumn
      // 
      this.commandColumn.Text = "Command";
      this.commandColumn.Width = 300;
      // 
      // responseColumn
      // 
      this.responseColumn.Text = "Response";
      this.responseColumn.Width = 100;
      // 
      // durationColumn
      // 
      this.durationColumn.Text = "Duration";
      this.durationColumn.Width = 100;
      // 
      // commandsMenu
      // 
      this.commandsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyCommandsMenu});
      this.commandsMenu.Name = "commandsMenu";
      this.commandsMenu.OwnerItem = this.commandsButton;
      this.commandsMenu.Size = new System.Drawing.Size(194, 26);
      // 
      // copyCommandsMenu
      // 
      this.copyCommandsMenu.Enabled = false;
      this.copyCommandsMenu.Image = global::Renlerix.Enterprise.Automation.Properties.Resources.copy;
      this.copyCommandsMenu.Name = "copyCommandsMenu";
      this.copyCommandsMenu.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
      this.copyCommandsMenu.Size = new System.Drawing.Size(193, 22);
      this.copyCommandsMenu.Text = "Copy Commands";
      this.copyCommandsMenu.Click += new System.EventHandler(this.CopyCommandsMenuClick);
      // 
      // commandsButton
      // 
      this.commandsButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.commandsButton.DropDown = this.commandsMenu;
      this.commandsButton.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.commandsButton.Image = ((System.Drawing.Image)(resources.GetObject("commandsButton.Image")));
      this.commandsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.commandsButton.Name = "commandsButton";
      this.commandsButton.ShowDropDownArrow = false;
      this.commandsButton.Size = new System.Drawing.Size(81, 22);
      this.commandsButton.Text = "Commands";
      // 
      // commandsToolStrip
      // 
      this.commandsToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.commandsToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.commandsButton});
      this.commandsToolStrip.Location = new System.Drawing.Point(0, 173);
      this.commandsToolStrip.Name = "commandsToolStrip";
      this.commandsToolStrip.ShowItemToolTips = false;
      this.commandsToolStrip.Size = new System.Drawing.Size(697, 25);
      this.commandsToolStrip.TabIndex = 3;
      this.commandsToolStrip.Text = "toolStrip1";
      // 
      // statusStrip
      // 
      this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectionLabel,
            this.statusLabel,
            this.descriptionLabel,
            this.timeLabel});
      this.statusStrip.Location = new System.Drawing.Point(0, 391);
      this.statusStrip.Name = "statusStrip";
      this.statusStrip.Size = new System.Drawing.Size(697, 22);
      this.statusStrip.TabIndex = 5;
      this.statusStrip.Text = "statusStrip1";
      // 
      // connectionLabel
      // 
      this.connectionLabel.Name = "connectionLabel";
      this.connectionLabel.Padding = new System.Windows.Forms.Padding(0, 0, 15, 0);
      this.connectionLabel.Size = new System.Drawing.Size(15, 17);
      this.connectionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // statusLabel
      // 
      this.statusLabel.Name = "statusLabel";
      this.statusLabel.Padding = new System.Windows.Forms.Padding(0, 0, 15, 0);
      this.statusLabel.Size = new System.Drawing.Size(15, 17);
      // 
      // descriptionLabel
      // 
      this.descriptionLabel.AutoSize = false;
      this.descriptionLabel.Name = "descriptionLabel";
      this.descriptionLabel.Size = new System.Drawing.Size(543, 17);
      this.descriptionLabel.Spring = true;
      this.descriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // timeLabel
      // 
      this.timeLabel.AutoSize = false;
      this.timeLabel.Name = "timeLabel";
      this.timeLabel.Size = new System.Drawing.Size(109, 17);
      this.timeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // splitter
      // 
      this.splitter.Dock = System.Windows.Forms.DockStyle.Top;
      this.splitter.Location = new System.Drawing.Point(0, 169);
      this.splitter.Name = "splitter";
      this.splitter.Size = new System.Drawing.Size(697, 4);
      this.splitter.TabIndex = 2;
      this.splitter.TabStop = false;
      // 
      // IncomingConnectionsControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.commandListView);
      this.Controls.Add(this.commandsToolStrip);
      this.Controls.Add(this.statusStrip);
      this.Controls.Add(this.splitter);
      this.Controls.Add(this.listView);
      this.Controls.Add(this.toolStrip);
      this.Name = "IncomingConnectionsControl";
      this.Size = new System.Drawing.Size(697, 413);
      this.FontChanged += new System.EventHandler(this.IncomingConnectionsControlFontChanged);
      this.toolStrip.ResumeLayout(false);
      this.toolStrip.PerformLayout();
      this.contextMenuStrip.ResumeLayout(false);
      this.commandsMenu.ResumeLayout(false);
      this.commandsToolStrip.ResumeLayout(false);
      this.commandsToolStrip.PerformLayout();
      this.statusStrip.ResumeLayout(false);
      this.statusStrip.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    /// <summary>
    /// Container for the non-visual components, which Dispose releases.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ImageList imageList;
    private System.Windows.Forms.ToolStrip toolStrip;
    private System.Windows.Forms.ToolStripLabel connectionsLabel;
    private System.Windows.Forms.ToolStripButton addNetworkButton;
    private System.Windows.Forms.ToolStripButton addSerialGpiButton;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripButton editButton;
    private System.Windows.Forms.ToolStripButton deleteButton;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripButton enableButton;
    private System.Windows.Forms.ToolStripButton disableButton;
    private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
    private System.Windows.Forms.ToolStripMenuItem editConnectionMenu;
    private System.Windows.Forms.ToolStripMenuItem deleteConnectionMenu;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
    private System.Windows.Forms.ToolStripMenuItem enableMenu;
    private System.Windows.Forms.ToolStripMenuItem disableMenu;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
    private System.Windows.Forms.ToolStripMenuItem enableOnStartupMenu;
    private System.Windows.Forms.ToolTip toolTip;
    /// <summary>
    /// Connection list bound to the manager's collection through SetList. Each row's Tag holds its
    /// IncomingConnection, and it uses contextMenuStrip as its context menu.
    /// </summary>
    private MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor.ListViewEditor listView;
    /// <summary>
    /// Command log. Each row's Tag holds its CommandData, which FindCommandItem uses to locate the
    /// row when the response arrives.
    /// </summary>
    private System.Windows.Forms.ListView commandListView;
    private System.Windows.Forms.ColumnHeader timeColumn;
    private System.Windows.Forms.ColumnHeader connectionColumn;
    private System.Windows.Forms.ColumnHeader commandColumn;
    private System.Windows.Forms.ColumnHeader responseColumn;
    private System.Windows.Forms.ColumnHeader durationColumn;
    private System.Windows.Forms.ContextMenuStrip commandsMenu;
    private System.Windows.Forms.ToolStripMenuItem copyCommandsMenu;
    private System.Windows.Forms.ToolStripDropDownButton commandsButton;
    private System.Windows.Forms.ToolStrip commandsToolStrip;
    private System.Windows.Forms.StatusStrip statusStrip;
    private System.Windows.Forms.ToolStripStatusLabel connectionLabel;
    private System.Windows.Forms.ToolStripStatusLabel statusLabel;
    private System.Windows.Forms.ToolStripStatusLabel descriptionLabel;
    private System.Windows.Forms.ToolStripStatusLabel timeLabel;
    private System.Windows.Forms.Splitter splitter;
  }
}
