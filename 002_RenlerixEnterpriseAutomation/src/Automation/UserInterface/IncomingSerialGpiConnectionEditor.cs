/*
 * Shows and edits an incoming GPI link's name, serial port and debounce time in a three-column
 * table whose third column holds a unit label. The port list holds the serial port names present
 * when the editor is built, but the box is editable, so any name can be typed. Control changes
 * write straight to the attached link. The Object setter detaches the link while loading, so the
 * controls' own change events do not write back.
 */
namespace Renlerix.Enterprise.Automation.Automation.UserInterface
{
  using System;
  using System.Drawing;
  using System.IO.Ports;
  using System.Windows.Forms;
  using Renlerix.Enterprise.Automation.Automation.Connections;
  using Renlerix.Enterprise.Automation.Properties;
  using MivaTro.Enterprise.Infrastructure.UserInterface.ObjectEditor;

  /// <summary>
  /// Edits the name, serial port and debounce time of an incoming GPI link.
  /// </summary>
  public class IncomingSerialGpiConnectionEditor : UserControl, IObjectEditor<IncomingSerialGpiConnection>
  {
    /// <summary>
    /// Debounce time in milliseconds, from 0 to 10000.
    /// </summary>
    private readonly NumericUpDown bounceTimeNumericUpDown = new NumericUpDown { Minimum = 0, Maximum = 10000, Width = 80 };

    private readonly TableLayoutPanel layoutPanel = new TableLayoutPanel { ColumnCount = 3, Dock = DockStyle.Fill, Padding = new Padding(9) };

    private readonly TextBox nameTextBox = new TextBox { Width = 188 };

    /// <summary>
    /// Not a drop-down list, so a port that is not currently present can still be typed.
    /// TextChanged, not selection, drives the write.
    /// </summary>
    private readonly ComboBox portComboBox = new ComboBox { Width = 118 };

    private IncomingSerialGpiConnection connection;

    public IncomingSerialGpiConnectionEditor()
    {
      // Ports are listed once, so a port plugged in later appears only in a newly built editor.
      portComboBox.Items.AddRange(SerialPort.GetPortNames());
      // Empty unit strings keep each row at three cells, so the columns stay aligned.
      AddRow(Resources.NameText, nameTextBox, string.Empty);
      AddRow(Resources.PortText, portComboBox, string.Empty);
      AddRow(Resources.BounceTimeText, bounceTimeNumericUpDown, Resources.MillisecondsText);
      Controls.Add(layoutPanel);
      Size = new Size(360, 100);

      nameTextBox.TextChanged += (sender, e) => { if (connection != null) connection.Name = nameTextBox.Text; };
      portComboBox.TextChanged += (sender, e) => { if (connection != null) connection.PortName = portComboBox.Text; };
      bounceTimeNumericUpDown.ValueChanged += (sender, e) => { if (connection != null) connection.BounceTime = (int)bounceTimeNumericUpDown.Value; };
    }

    public IncomingSerialGpiConnection Object
    {
      get { return connection; }
      set
      {
        connection = null;
        nameTextBox.Text = value.Name;
        portComboBox.Text = value.PortName;
        // Clamped to 0 to 10000; for example, a stored 15000 shows as 10000, while the link keeps
        // 15000 until the box is changed.
        bounceTimeNumericUpDown.Value = Math.Max(bounceTimeNumericUpDown.Minimum, Math.Min(bounceTimeNumericUpDown.Maximum, value.BounceTime));
        connection = value;
      }
    }

    public Image ObjectImage
    {
      get { return Resources.serial_32; }
    }

    public string ObjectName
    {
      get { return Resources.IncomingSerialGpiConnectionText; }
    }

    public bool ValidateObject()
    {
      return true;
    }

    /// <summary>
    /// Adds the label, the control and the unit label, filling one three-column row.
    /// </summary>
    private void AddRow(string text, Control control, string unit)
    {
      layoutPanel.Controls.Add(new Label { Text = text, AutoSize = true, Anchor = AnchorStyles.Left });
      layoutPanel.Controls.Add(control);
      layoutPanel.Controls.Add(new Label { Text = unit, AutoSize = true, Anchor = AnchorStyles.Left });
    }
  }
}
