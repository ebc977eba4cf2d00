/*
 * Shows a device manager's devices in a list, with toolbar and menu commands to add, edit, delete,
 * connect and disconnect them, plus a log of commands sent to devices and the responses they
 * return. Initialize stores the manager, subscribes to its events and builds one Add button per
 * device type, so it must run before the list or buttons are used. Connect and disconnect run on
 * thread-pool threads, so the manager's events are marshalled to the UI thread through EventTarget
 * before any control is touched. Each log row keeps its CommandData in Tag, and a later response
 * finds its row by that reference. UpdateControls recomputes which buttons are enabled from the
 * selected device whenever the selection, a status or a setting changes.
 */
namespace Renlerix.Enterprise.Automation.Devices.UserInterface {
  using System;
  using System.ComponentModel;
  using System.Text;
  using System.Drawing;
  using System.Linq;
  using System.Threading;
  using System.Windows.Forms;
  using System.Collections.Generic;
  using Automation.Connections;
  using MivaTro.Enterprise.Infrastructure.Extensions;
  using MivaTro.Enterprise.Infrastructure.Resources;
  using MivaTro.Enterprise.Infrastructure.UserInterface;
  using MivaTro.Enterprise.Infrastructure.Xml;
  using Properties;
  using MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor;
  using MivaTro.Enterprise.Infrastructure.UserInterface.ObjectEditor;

  public class DeviceManagerControl : UserControl {
    /// <summary>
    /// Sub-item positions in a command log row. They follow the column order set in
    /// InitializeComponent: time 0, device 1, command 2, response 3, duration 4.
    /// </summary>
    private const int CommandIndex = 2;
    private const int ConnectionIndex = 1;
    private const int DurationIndex = 4;
    /// <summary>
    /// Limits the command log: adding the 1001st row drops the oldest, so the count stays at 1000.
    /// </summary>
    private const int MaximumItemCount = 1000;
    private const int ResponseIndex = 3;
    /// <summary>
    /// One editor form per device instance, created on first use by GetDeviceEditor and reused
    /// afterwards.
    /// </summary>
    private readonly Dictionary<Device, ObjectEditorForm<Device>> deviceEditors;
    /// <summary>
    /// Set by Initialize and null until then. ResetItems and the button handlers read it.
    /// </summary>
    private DeviceManager deviceManager;
    private IContainer components;
    private ContextMenuStrip deviceMenu;
    private ToolStripMenuItem editDeviceMenu;
    private ToolStripMenuItem deleteDeviceMenu;
    private ToolStripSeparator toolStripMenuItem2;
    private ToolStripMenuItem connectMenu;
    private ToolStripMenuItem disconnectMenu;
    private ToolStripSeparator toolStripMenuItem1;
    private ToolStripMenuItem connectOnStartupMenu;
    private ListViewEditor deviceListView;
    private ImageList imageList;
    private ToolTip toolTip;
    private ToolStrip devicesToolStrip;
    private ToolStripLabel devicesLabel;
    private ToolStripButton addNetworkButton;
    private ToolStripButton addSerialButton;
    private ToolStripSeparator toolStripSeparator2;
    private ToolStripButton editButton;
    private ToolStripButton deleteButton;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripButton connectButton;
    private ToolStripButton disconnectButton;
    private DoubleBufferedListView commandListView;
    private ColumnHeader timeColumn;
    private ColumnHeader deviceColumn;
    private ColumnHeader commandColumn;
    private ColumnHeader responseColumn;
    private ColumnHeader durationColumn;
    private ToolStrip commandsToolStrip;
    private ContextMenuStrip commandsMenu;
    private ToolStripMenuItem copyCommandsMenu;
    private Splitter splitter;
    private ToolStripDropDownButton commandsButton;
    private StatusStrip statusStrip;
    private ToolStripStatusLabel connectionLabel;
    private ToolStripStatusLabel statusLabel;
    private ToolStripStatusLabel descriptionLabel;
    private ToolStripStatusLabel timeLabel;
    private ToolStripMenuItem clearCommandsMenu;
    /// <summary>
    /// Last tooltip text shown. ListViewMouseMove compares against it so the tooltip is set only
    /// when the text changes, not on every mouse move.
    /// </summary>
    private string toolTipText = string.Empty;

    /// <summary>
    /// Replaces the designer texts with resource strings and builds bold fonts from the control's
    /// current font. DeviceManagerControlFontChanged rebuilds the same three fonts.
    /// </summary>
    public DeviceManagerControl() {
      this.InitializeComponent();
      this.devicesLabel.Text = Resources.DevicesText;
      this.devicesLabel.Font = new Font(this.Font, FontStyle.Bold);
      this.addNetworkButton.Text = Resources.AddNetworkText;
      this.addSerialButton.Text = Resources.AddSerialText;
      this.editButton.Text = Resources.EditText;
      this.editDeviceMenu.Text = Resources.EditDeviceText;
      this.editDeviceMenu.Font = new Font(this.Font, FontStyle.Bold);
      this.deleteButton.Text = Resources.DeleteText;
      this.deleteDeviceMenu.Text = Resources.DeleteDeviceText;
      this.connectButton.Text = Resources.ConnectText;
      this.connectMenu.Text = Resources.ConnectText;
      this.disconnectButton.Text = Resources.DisconnectText;
      this.disconnectMenu.Text = Resources.DisconnectText;
      this.connectOnStartupMenu.Text = Resources.ConnectOnStartupText;
      this.commandsButton.Text = Resources.CommandsSentText;
      this.commandsButton.Font = new Font(this.Font, FontStyle.Bold);
      this.clearCommandsMenu.Text = Resources.ClearCommandsText;
      this.copyCommandsMenu.Text = Resources.CopyCommandsText;
      this.timeColumn.Text = Resources.TimeText;
      this.deviceColumn.Text = Resources.DeviceText;
      this.commandColumn.Text = Resources.CommandText;
      this.responseColumn.Text = Resources.ResponseText;
      this.durationColumn.Text = Resources.DurationText;
      this.deviceEditors = new Dictionary<Device, ObjectEditorForm<Device>>();
    }

    /// <summary>
    /// Null when nothing is selected or the row's Tag is not a Device. MultiSelect is off, so index
    /// 0 is the only selection.
    /// </summary>
    private Device SelectedDevice {
      get { return this.deviceListView.SelectedItems.Count == 0 ? null : this.deviceListView.SelectedItems[0].Tag as Device; }
    }


    /// <summary>
    /// Each call subscribes to the manager's events again and inserts another set of Add buttons.
    /// </summary>
    public void Initialize(DeviceManager manager) {
      this.deviceManager = manager;
      manager.StatusChanged += this.ManagerStatusChanged;
      manager.CommandSent += this.ManagerCommandSent;
      manager.ResponseReceived += this.ManagerResponseReceived;
      this.ResetItems();
      if(this.deviceListView.Items.Count > 0) {
        this.deviceListView.Items[0].Selected = true;
      }
      // Types are walked in reverse and each button is inserted at index 1, just after
      // devicesLabel, so the buttons end up in the manager's order. For types A, B: B goes to 1,
      // then A goes to 1 and pushes B to 2, giving A, B.
      foreach(var type in manager.DeviceTypes.Reverse()) {
        var name = type.GetResourceName();
        var button = new ToolStripButton {
          Text = string.Format(Resources.AddPattern, name),
          Image = type.GetImage(24),
          Tag = type
        };
        button.Click += this.AddDeviceButtonClick;
        this.devicesToolStrip.Items.Insert(1, button);
      }
    }

    /// <summary>
    /// Rebinds the whole device list, then updates the buttons to match whatever selection remains.
    /// </summary>
    public void ResetItems() {
      this.deviceListView.SetList(this.deviceManager.Devices, typeof(Device));
      this.UpdateControls();
    }

    private void AddCommand(CommandData command) {
      this.commandListView.SuspendLayout();
      var item = new ListViewItem {
        Tag = command,
        Text = command.Time.ToString("T")
      };
      // A new item has one sub-item, the time text. With 5 columns this adds 4 blanks, so
      // SubItems[ResponseIndex] and SubItems[DurationIndex] exist when UpdateResponse and
      // CopyCommands index them.
      for(int i = item.SubItems.Count; i < this.commandListView.Columns.Count; i++) {
        item.SubItems.Add(string.Empty);
      }
      item.SubItems[ConnectionIndex].Text = command.Connection;
      item.SubItems[CommandIndex].Text = command.Command;
      this.commandListView.Items.Add(item);
      if(this.commandListView.Items.Count > MaximumItemCount) {
        this.commandListView.Items.RemoveAt(0);
      }
      // Clears earlier selections so only the newest row is highlighted, and only while the log is
      // visible.
      if(this.commandListView.SelectedItems.Count > 0) {
        foreach(var selectedItem in this.commandListView.SelectedItems) {
          ((ListViewItem)selectedItem).Selected = false;
        }
      }
      if(this.commandListView.Visible) {
        item.Selected = true;
      }
      this.commandListView.ResumeLayout();
      // Scrolls to the new row after layout has resumed.
      item.EnsureVisible();
    }

    /// <summary>
    /// The button's Tag holds the Type set in Initialize, which is created with its parameterless
    /// constructor. The name pattern with a {0} placeholder goes to GetUniqueName, together with a
    /// selector for existing names.
    /// </summary>
    private void AddDeviceButtonClick(object sender, EventArgs e) {
      var device = Activator.CreateInstance((sender as ToolStripButton).Tag as Type) as Device;
      var name = device.Type + " {0}";
      device.Name = this.deviceManager.Devices.GetUniqueName(name, item => item.Name);
      // The device is added and saved only when the editor returns OK. The last row is then
      // selected, which is where the appended device appears after ResetItems.
      if(this.GetDeviceEditor(device).AddObject(device) == DialogResult.OK) {
        this.deviceManager.Devices.Add(device);
        this.deviceManager.SaveSettings();
        this.ResetItems();
        this.deviceListView.Items[this.deviceListView.Items.Count - 1].Selected = true;
      }
    }

    private void ClearCommandsMenuClick(object sender, EventArgs e) {
      this.commandListView.Items.Clear();
    }

    private void CommandListViewMouseUp(object sender, MouseEventArgs e) {
      if(e.Button == MouseButtons.Right) {
        this.commandsMenu.Show(Cursor.Position);
      }
    }

    /// <summary>
    /// Both connect controls are disabled at once so a second click cannot queue another Connect
    /// while one runs off the UI thread. They are enabled again only through UpdateControls.
    /// </summary>
    private void ConnectControlClick(object sender, EventArgs e) {
      var device = this.SelectedDevice;
      if(device != null) {
        this.connectButton.Enabled = false;
        this.connectMenu.Enabled = false;
        ThreadPool.QueueUserWorkItem(value => device.Connect());
      }
    }

    /// <summary>
    /// Toggles the flag, persists it, and repaints the list and the menu check mark.
    /// </summary>
    private void ConnectOnStartupMenuClick(object sender, EventArgs e) {
      var device = this.SelectedDevice;
      device.ConnectOnStartup = !device.ConnectOnStartup;
      this.deviceManager.SaveSettings();
      this.UpdateControls();
      this.deviceListView.RefreshItems();
    }

    private void CopyCommandsMenuClick(object sender, EventArgs e) {
      CopyCommands(this.commandListView);
    }

    /// <summary>
    /// Copies a command log, as the device manager and the incoming connections show it.
    /// </summary>
    internal static void CopyCommands(ListView commandListView) {
      // Copies the selected rows, or every row when none is selected. A header row of column
      // titles comes first, and cells are joined by tabs with CRLF after the last one. With 5
      // columns, each line has 4 tabs.
      var items = commandListView.SelectedItems.Cast<ListViewItem>();
      if(commandListView.SelectedItems.Count == 0) {
        items = commandListView.Items.Cast<ListViewItem>();
      }
      var text = new StringBuilder();
      for(int i = 0; i < commandListView.Columns.Count; i++) {
        text.Append(commandListView.Columns[i].Text);
        text.Append(i < commandListView.Columns.Count - 1 ? "\t" : "\r\n");
      }
      foreach(var item in items) {
        for(int i = 0; i < commandListView.Columns.Count; i++) {
          text.Append(item.SubItems[i].Text.Trim());
          text.Append(i < commandListView.Columns.Count - 1 ? "\t" : "\r\n");
        }
      }
      // Clipboard errors are swallowed, so a failed copy leaves the clipboard unchanged without an
      // error.
      try {
        Clipboard.SetText(text.ToString());
      }
      catch { }
    }

    private void DeleteControlClick(object sender, EventArgs e) {
      this.DeleteDevice();
    }

    /// <summary>
    /// Does nothing with no selection or a connected device, matching the disabled buttons.
    /// Otherwise it asks for confirmation, then removes, saves and rebinds.
    /// </summary>
    private void DeleteDevice() {
      var device = this.SelectedDevice;
      if(device == null || device.Connected) {
        return;
      }
      var caption = Resources.DeleteDeviceText;
      var message = string.Format(Resources.DeleteDeviceMessage, device.Name);
      if(MessageBox.Show(message, caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK) {
        this.deviceManager.Devices.Remove(device);
        this.deviceManager.SaveSettings();
        this.ResetItems();
      }
    }

    private void DeleteDeviceMenuClick(object sender, EventArgs e) {
      this.DeleteDevice();
    }

    /// <summary>
    /// Bold fonts derive from this.Font, so they are rebuilt whenever it changes.
    /// </summary>
    private void DeviceManagerControlFontChanged(object sender, EventArgs e) {
      this.devicesLabel.Font = new Font(this.Font, FontStyle.Bold);
      this.editDeviceMenu.Font = new Font(this.Font, FontStyle.Bold);
      this.commandsButton.Font = new Font(this.Font, FontStyle.Bold);
    }

    /// <summary>
    /// Hooks the parent form's Activated event. FormActivated removes itself, so only the first
    /// activation afterwards scrolls the log.
    /// </summary>
    private void DeviceManagerControlParentChanged(object sender, EventArgs e) {
      var form = this.FindForm();
      if(form == null) {
        return;
      }
      form.Activated += this.FormActivated;
    }

    /// <summary>
    /// Mirrors ConnectControlClick: the controls are disabled first and Disconnect runs on a
    /// thread-pool thread.
    /// </summary>
    private void DisconnectControlClick(object sender, EventArgs e) {
      var device = this.SelectedDevice;
      if(device != null) {
        this.disconnectButton.Enabled = false;
        this.disconnectMenu.Enabled = false;
        ThreadPool.QueueUserWorkItem(value => device.Disconnect());
      }
    }

    /// <summary>
    /// Runs from the Edit button, the menu and double-click. It edits an XML clone, so Cancel
    /// leaves the device untouched; on OK the clone's properties are copied back and saved. The
    /// editor is looked up by the original device, so the cached form is reused.
    /// </summary>
    private void EditControlClick(object sender, EventArgs e) {
      var original = this.SelectedDevice;
      if(original == null || original.Connected) {
        return;
      }
      var edit = original.CloneThroughXml();
      if(this.GetDeviceEditor(original).EditObject(edit) == DialogResult.OK) {
        original.CopyPropertiesFrom(edit);
        this.deviceManager.SaveSettings();
        this.deviceListView.RefreshItems();
      }
    }

    /// <summary>
    /// Searches from the newest row backwards, matching the Tag by reference. It returns null once
    /// the row has been trimmed or cleared.
    /// </summary>
    private ListViewItem FindCommandItem(CommandData command) {
      for(int i = this.commandListView.Items.Count - 1; i >= 0; i--) {
        var item = this.commandListView.Items[i];
        if(item.Tag == command) {
          return item;
        }
      }
      return null;
    }

    /// <summary>
    /// Selects and reveals the newest log row when the form first becomes active.
    /// </summary>
    private void FormActivated(object sender, EventArgs e) {
      (sender as Form).Activated -= this.FormActivated;
      var count = this.commandListView.Items.Count;
      if(count > 0) {
        var item = this.commandListView.Items[count - 1];
        item.Selected = true;
        item.EnsureVisible();
      }
    }

    /// <summary>
    /// Creates the editor lazily with the device's editor type and icon, owned by the form hosting
    /// this control at that moment.
    /// </summary>
    private ObjectEditorForm<Device> GetDeviceEditor(Device device) {
      if(!this.deviceEditors.ContainsKey(device)) {
        var editor = new ObjectEditorForm<Device>(device.EditorType) {
          Image = device.GetImage(32),
          Owner = this.FindForm()
        };
        this.deviceEditors[device] = editor;
      }
      return this.deviceEditors[device];
    }

    /// <summary>
    /// Shows the hovered device's Description as the tooltip, or an empty tooltip away from any
    /// row.
    /// </summary>
    private void ListViewMouseMove(object sender, MouseEventArgs e) {
      var item = this.deviceListView.GetItemAt(e.X, e.Y);
      var text = string.Empty;
      if(item != null) {
        text = (item.Tag as Device).Description;
      }
      if(this.toolTipText != text) {
        this.toolTipText = text;
        this.toolTip.SetToolTip(this.deviceListView, this.toolTipText);
      }
    }

    private void ListViewSelectedIndexChanged(object sender, EventArgs e) {
      this.UpdateControls();
    }

    /// <summary>
    /// Until the window is first shown this control has no handle, and under Mono InvokeRequired
    /// is then false on every thread: the manager's events go through the form, whose handle
    /// DeviceManager.Startup creates, as Windows marshals through the nearest parent with a handle.
    /// </summary>
    private Control EventTarget {
      get { return this.IsHandleCreated ? this : this.FindForm() ?? (Control)this; }
    }

    /// <summary>
    /// Invoke is synchronous, so the manager's raising thread waits until the row is added on the
    /// UI thread.
    /// </summary>
    private void ManagerCommandSent(Device device, CommandData command) {
      if(this.EventTarget.InvokeRequired) {
        this.EventTarget.Invoke(new Action<CommandData>(this.AddCommand), command);
        return;
      }
      this.AddCommand(command);
    }

    private void ManagerResponseReceived(Device device, CommandData command) {
      if(this.EventTarget.InvokeRequired) {
        this.EventTarget.Invoke(new Action<CommandData>(this.UpdateResponse), command);
        return;
      }
      this.UpdateResponse(command);
    }

    private void ManagerStatusChanged(Device device) {
      if(this.EventTarget.InvokeRequired) {
        this.EventTarget.Invoke(new Action<Device>(this.UpdateStatus), device);
        return;
      }
      this.UpdateStatus(device);
    }

    private void RefreshItems() {
      this.deviceListView.RefreshItems();
    }

    /// <summary>
    /// A device that is Disconnecting counts as not connected. While in that state, Disconnect is
    /// disabled and Edit, Delete and Connect are enabled. Connect is enabled exactly when a device
    /// is selected and Disconnect is not.
    /// </summary>
    private void UpdateControls() {
      var device = this.SelectedDevice;
      var exists = device != null;
      var connected = false;
      var connectOnStartup = false;
      if(exists) {
        connected = device.Connected && device.Status != StatusType.Disconnecting;
        connectOnStartup = device.ConnectOnStartup;
      }
      this.editButton.Enabled = exists && !connected;
      this.editDeviceMenu.Enabled = this.editButton.Enabled;
      this.deleteButton.Enabled = exists && !connected;
      this.deleteDeviceMenu.Enabled = this.deleteButton.Enabled;
      this.disconnectButton.Enabled = exists && connected;
      this.disconnectMenu.Enabled = this.disconnectButton.Enabled;
      this.connectButton.Enabled = exists && !this.disconnectButton.Enabled;
      this.connectMenu.Enabled = this.connectButton.Enabled;
      this.connectOnStartupMenu.Checked = connectOnStartup;
      this.connectOnStartupMenu.Enabled = exists;
    }

    /// <summary>
    /// A response with no row yet, because the row was trimmed, cleared or never logged, gets a new
    /// row first. Duration is written only when the command text is not empty. It uses the "F"
    /// format, so 1.234 s shows as 1.23 where the culture uses two decimals.
    /// </summary>
    private void UpdateResponse(CommandData command) {
      this.commandListView.SuspendLayout();
      var item = this.FindCommandItem(command);
      if(item == null) {
        this.AddCommand(command);
        item = this.FindCommandItem(command);
      }
      item.SubItems[ResponseIndex].Text = command.Response;
      if(command.Command != string.Empty) {
        item.SubItems[DurationIndex].Text = command.Duration.TotalSeconds.ToString("F");
      }
      this.commandListView.ResumeLayout();
    }

    /// <summary>
    /// The status strip shows the device whose status last changed, not necessarily the selected
    /// one, stamped with the local time. Refresh repaints at once instead of waiting for the
    /// message loop.
    /// </summary>
    private void UpdateStatus(Device device) {
      this.connectionLabel.Text = device.Name;
      this.statusLabel.Image = device.Status.GetImage();
      this.statusLabel.Text = device.Status.GetName();
      this.descriptionLabel.Text = device.Description;
      this.timeLabel.Text = DateTime.Now.ToString("T");
      this.RefreshItems();
      this.UpdateControls();
      this.Refresh();
    }

    /// <summary>
    /// components holds the context menus, image list and tooltip created in InitializeComponent.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if(disposing && (this.components != null)) {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout. Docked controls are laid out from the last one added, so the status strip
    /// takes the bottom, then the devices toolbar, device list, splitter and commands toolbar stack
    /// at the top, and the command log fills the rest. The fixed Add Network and Add Serial buttons
    /// are hidden and disabled; Initialize adds the Add buttons that are used.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceManagerControl));
      this.deviceMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.editDeviceMenu = new System.Windows.Forms.ToolStripMenuItem();
      this.deleteDeviceMenu = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
      this.connectMenu = new System.Windows.Forms.ToolStripMenuItem();
      this.disconnectMenu = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
      this.connectOnStartupMenu = new System.Windows.Forms.ToolStripMenuItem();
      this.imageList = new System.Windows.Forms.ImageList(this.components);
      this.toolTip = new System.Windows.Forms.ToolTip(this.components);
      this.devicesToolStrip = new System.Windows.Forms.ToolStrip();
      this.devicesLabel = new System.Windows.Forms.ToolStripLabel();
      this.addNetworkButton = new System.Windows.Forms.ToolStripButton();
      this.addSerialButton = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.editButton = new System.Windows.Forms.ToolStripButton();
      this.deleteButton = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.connectButton = new System.Windows.Forms.ToolStripButton();
      this.disconnectButton = new System.Windows.Forms.ToolStripButton();
      this.commandListView = new MivaTro.Enterprise.Infrastructure.UserInterface.DoubleBufferedListView();
      this.timeColumn = new System.Windows.Forms.ColumnHeader();
      this.deviceColumn = new System.Windows.Forms.ColumnHeader();
      this.commandColumn = new System.Windows.Forms.ColumnHeader();
      this.responseColumn = new System.Windows.Forms.ColumnHeader();
      this.durationColumn = new System.Windows.Forms.ColumnHeader();
      this.commandsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.copyCommandsMenu = new System.Windows.Forms.ToolStripMenuItem();
      this.clearCommandsMenu = new System.Windows.Forms.ToolStripMenuItem();
      this.commandsButton = new System.Windows.Forms.ToolStripDropDownButton();
      this.commandsToolStrip = new System.Windows.Forms.ToolStrip();
      this.splitter = new System.Windows.Forms.Splitter();
      this.statusStrip = new System.Windows.Forms.StatusStrip();
      this.connectionLabel = new System.Windows.Forms.ToolStripStatusLabel();
      this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
      this.descriptionLabel = new System.Windows.Forms.ToolStripStatusLabel();
      this.timeLabel = new System.Windows.Forms.ToolStripStatusLabel();
      this.deviceListView = new MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor.ListViewEditor();
      this.deviceMenu.SuspendLayout();
      this.devicesToolStrip.SuspendLayout();
      this.commandsMenu.SuspendLayout();
      this.commandsToolStrip.SuspendLayout();
      this.statusStrip.SuspendLayout();
      this.SuspendLayout();
      // 
      // deviceMenu
      // 
      this.deviceMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editDeviceMenu,
            this.deleteDeviceMenu,
            this.toolStripMenuItem2,
            this.connectMenu,
            this.disconnectMenu,
            this.toolStripMenuItem1,
            this.connectOnStartupMenu});
      this.deviceMenu.Name = "connectionsMenu";
      this.deviceMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
      this.deviceMenu.Size = new System.Drawing.Size(169, 148);
      // 
      // editDeviceMenu
      // 
      this.editDeviceMenu.Enabled = false;
      this.editDeviceMenu.Image = global::Renlerix.Enterprise.Automation.Properties.Resources.preferences;
      this.editDeviceMenu.Name = "editDeviceMenu";
      this.editDeviceMenu.Size = new System.Drawing.Size(168, 22);
      this.editDeviceMenu.Text = "Edit Device";
      this.editDeviceMenu.Click += new System.EventHandler(this.EditControlClick);
      // 
      // deleteDeviceMenu
      // 
      this.deleteDeviceMenu.Enabled = false;
      this.deleteDeviceMenu.Image = ((System.Drawing.Image)(resources.GetObject("deleteDeviceMenu.Image")));
      this.deleteDeviceMenu.Name = "deleteDeviceMenu";
      this.deleteDeviceMenu.Size = new System.Drawing.Size(168, 22);
      this.deleteDeviceMenu.Text = "Delete Device";
      this.deleteDeviceMenu.Click += new System.EventHandler(this.DeleteDeviceMenuClick);
      // 
      // toolStripMenuItem2
      // 
      this.toolStripMenuItem2.Name = "toolStripMenuItem2";
      this.toolStripMenuItem2.Size = new System.Drawing.Size(165, 6);
      // 
      // connectMenu
      // 
      this.connectMenu.Enabled = false;
      this.connectMenu.Image = global::Renlerix.Enterprise.Automation.Properties.Resources.check;
      this.connectMenu.Name = "connectMenu";
      this.connectMenu.Size = new System.Drawing.Size(168, 22);
      this.connectMenu.Text = "Connect";
      this.connectMenu.Click += new System.EventHandler(this.ConnectControlClick);
      // 
      // disconnectMenu
      // 
      this.disconnectMenu.Enabled = false;
      this.disconnectMenu.Image = global::Renlerix.Enterprise.Automation.Properties.Resources.disable_gray;
      this.disconnectMenu.Name = "disconnectMenu";
      this.disconnectMenu.Size = new System.Drawing.Size(168, 22);
      this.disconnectMenu.Text = "Disconnect";
      this.disconnectMenu.Click += new System.EventHandler(this.DisconnectControlClick);
      // 
      // toolStripMenuItem1
      // 
      this.toolStripMenuItem1.Name = "toolStripMenuItem1";
      this.toolStripMenuItem1.Size = new System.Drawing.Size(165, 6);
      // 
      // connectOnStartupMenu
      // 
      this.connectOnStartupMenu.Enabled = false;
      this.connectOnStartupMenu.Name = "connectOnStartupMenu";
      this.connectOnStartupMenu.Size = new System.Drawing.Size(168, 22);
      this.connectOnStartupMenu.Text = "Connect on Startup";
      this.connectOnStartupMenu.Click += new System.EventHandler(this.ConnectOnStartupMenuClick);
      // 
      // imageList
      // 
      this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
      this.imageList.ImageSize = new System.Drawing.Size(32, 32);
      this.imageList.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // devicesToolStrip
      // 
      this.devicesToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.devicesToolStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
      this.devicesToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.devicesLabel,
            this.addNetworkButton,
            this.addSerialButton,
            this.toolStripSeparator2,
            this.editButton,
            this.deleteButton,
            this.toolStripSeparator1,
            this.connectButton,
            this.disconnectButton});
      this.devicesToolStrip.Location = new System.Drawing.Point(0, 0);
      this.devicesToolStrip.Name = "devicesToolStrip";
      this.devicesToolStrip.Padding = new System.Windows.Forms.Padding(0, 3, 1, 3);
      this.devicesToolStrip.ShowItemToolTips = false;
      this.devicesToolStrip.Size = new System.Drawing.Size(968, 37);
      this.devicesToolStrip.TabIndex = 4;
      this.devicesToolStrip.Text = "toolStrip1";
      // 
      // devicesLabel
      // 
      this.devicesLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.devicesLabel.Name = "devicesLabel";
      this.devicesLabel.Size = new System.Drawing.Size(58, 28);
      this.devicesLabel.Text = "Devices";
      // 
      // addNetworkButton
      // 
      this.addNetworkButton.Enabled = false;
      this.addNetworkButton.Image = global::Renlerix.Enterprise.Automation.Properties.Resources.network_24;
      this.addNetworkButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.addNetworkButton.Name = "addNetworkButton";
      this.addNetworkButton.Size = new System.Drawing.Size(97, 28);
      this.addNetworkButton.Text = "Add Network";
      this.addNetworkButton.Visible = false;
      // 
      // addSerialButton
      // 
      this.addSerialButton.Enabled = false;
      this.addSerialButton.Image = global::Renlerix.Enterprise.Automation.Properties.Resources.serial_24;
      this.addSerialButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.addSerialButton.Name = "addSerialButton";
      this.addSerialButton.Size = new System.Drawing.Size(83, 28);
      this.addSerialButton.Text = "Add Serial";
      this.addSerialButton.Visible = false;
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
      // connectButton
      // 
      this.connectButton.Enabled = false;
      this.connectButton.Image = ((System.Drawing.Image)(resources.GetObject("connectButton.Image")));
      this.connectButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.connectButton.Name = "connectButton";
      this.connectButton.Size = new System.Drawing.Size(75, 28);
      this.connectButton.Text = "Connect";
      this.connectButton.Click += new System.EventHandler(this.ConnectControlClick);
      // 
      // disconnectButton
      // 
      this.disconnectButton.Enabled = false;
      this.disconnectButton.Image = global::Renlerix.Enterprise.Automation.Properties.Resources.disable_gray_24;
      this.disconnectButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.disconnectButton.Name = "disconnectButton";
      this.disconnectButton.Size = new System.Drawing.Size(87, 28);
      this.disconnectButton.Text = "Disconnect";
      this.disconnectButton.Click += new System.EventHandler(this.DisconnectControlClick);
      // 
      // commandListView
      // 
      this.commandListView.BackColor = System.Drawing.Color.Black;
      this.commandListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.timeColumn,
            this.deviceColumn,
            this.commandColumn,
            this.responseColumn,
            this.durationColumn});
      this.commandListView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.commandListView.ForeColor = System.Drawing.SystemColors.Control;
      this.commandListView.FullRowSelect = true;
      this.commandListView.HideSelection = false;
      this.commandListView.Location = new System.Drawing.Point(0, 198);
      this.commandListView.Name = "commandListView";
      this.commandListView.Size = new System.Drawing.Size(968, 162);
      this.commandListView.TabIndex = 0;
      this.commandListView.UseCompatibleStateImageBehavior = false;
      this.commandListView.View = System.Windows.Forms.View.Details;
      this.commandListView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CommandListViewMouseUp);
      // 
      // timeColumn
      // 
      this.timeColumn.Text = "Time";
      this.timeColumn.Width = 100;
      // 
      // deviceColumn
      // 
      this.deviceColumn.Text = "Device";
      this.deviceColumn.Width = 100;
      // 
      // commandColumn
      // 
      this.commandColumn.Text = "Command";
      this.commandColumn.Width = 300;
      // 
      // responseColumn
      // 
      this.responseColumn.Text = "Response";
      this.responseColumn.Width = 325;
      // 
      // durationColumn
      // 
      this.durationColumn.Text = "Duration";
      this.durationColumn.Width = 100;
      // 
      // commandsMenu
      // 
      this.commandsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyCommandsMenu,
            this.clearCommandsMenu});
      this.commandsMenu.Name = "commandsMenu";
      this.commandsMenu.Size = new System.Drawing.Size(155, 70);
      // 
      // copyCommandsMenu
      // 
      this.copyCommandsMenu.Image = global::Renlerix.Enterprise.Automation.Properties.Resources.copy;
      this.copyCommandsMenu.Name = "copyCommandsMenu";
      this.copyCommandsMenu.Size = new System.Drawing.Size(154, 22);
      this.copyCommandsMenu.Text = "Copy Commands";
      this.copyCommandsMenu.Click += new System.EventHandler(this.CopyCommandsMenuClick);
      // 
      // clearCommandsMenu
      // 
      this.clearCommandsMenu.Name = "clearCommandsMenu";
      this.clearCommandsMenu.Size = new System.Drawing.Size(154, 22);
      this.clearCommandsMenu.Text = "Clear Commands";
      this.clearCommandsMenu.Click += new System.EventHandler(this.ClearCommandsMenuClick);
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
      this.commandsToolStrip.Size = new System.Drawing.Size(968, 25);
      this.commandsToolStrip.TabIndex = 1;
      this.commandsToolStrip.Text = "toolStrip1";
      // 
      // splitter
      // 
      this.splitter.Dock = System.Windows.Forms.DockStyle.Top;
      this.splitter.Location = new System.Drawing.Point(0, 169);
      this.splitter.Name = "splitter";
      this.splitter.Size = new System.Drawing.Size(968, 4);
      this.splitter.TabIndex = 8;
      this.splitter.TabStop = false;
      // 
      // statusStrip
      // 
      this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectionLabel,
            this.statusLabel,
            this.descriptionLabel,
            this.timeLabel});
      this.statusStrip.Location = new System.Drawing.Point(0, 360);
      this.statusStrip.Name = "statusStrip";
      this.statusStrip.Size = new System.Drawing.Size(968, 22);
      this.statusStrip.TabIndex = 9;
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
      this.descriptionLabel.Size = new System.Drawing.Size(814, 17);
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
      // deviceListView
      // 
      this.deviceListView.ContextMenuStrip = this.deviceMenu;
      this.deviceListView.Dock = System.Windows.Forms.DockStyle.Top;
      this.deviceListView.FilterContext = null;
      this.deviceListView.FullRowSelect = true;
      this.deviceListView.Location = new System.Drawing.Point(0, 37);
      this.deviceListView.MultiSelect = false;
      this.deviceListView.Name = "deviceListView";
      this.deviceListView.ObjectFilter = null;
      this.deviceListView.OwnerDraw = true;
      this.deviceListView.PropertyFilter = null;
      this.deviceListView.Size = new System.Drawing.Size(968, 132);
      this.deviceListView.SmallImageList = this.imageList;
      this.deviceListView.TabIndex = 5;
      this.deviceListView.UseCompatibleStateImageBehavior = false;
      this.deviceListView.View = System.Windows.Forms.View.Details;
      this.deviceListView.SelectedIndexChanged += new System.EventHandler(this.ListViewSelectedIndexChanged);
      this.deviceListView.DoubleClick += new System.EventHandler(this.EditControlClick);
      this.deviceListView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ListViewMouseMove);
      // 
      // DeviceManagerControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.commandListView);
      this.Controls.Add(this.commandsToolStrip);
      this.Controls.Add(this.splitter);
      this.Controls.Add(this.deviceListView);
      this.Controls.Add(this.devicesToolStrip);
      this.Controls.Add(this.statusStrip);
      this.Name = "DeviceManagerControl";
      this.Size = new System.Drawing.Size(968, 382);
      this.FontChanged += new System.EventHandler(this.DeviceManagerControlFontChanged);
      this.ParentChanged += new System.EventHandler(this.DeviceManagerControlParentChanged);
      this.deviceMenu.ResumeLayout(false);
      this.devicesToolStrip.ResumeLayout(false);
      this.devicesToolStrip.PerformLayout();
      this.commandsMenu.ResumeLayout(false);
      this.commandsToolStrip.ResumeLayout(false);
      this.commandsToolStrip.PerformLayout();
      this.statusStrip.ResumeLayout(false);
      this.statusStrip.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
  }
}
