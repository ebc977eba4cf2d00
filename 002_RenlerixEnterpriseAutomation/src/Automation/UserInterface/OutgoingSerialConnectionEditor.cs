/*
 * Edits an outgoing serial link's port, baud rate, data bits, parity, stop bits and encoding, and
 * is embedded in another editor. Port names are read once at construction, and the parity and
 * stop-bit choices are every value of their enums. Each control writes its value to the attached
 * link when it changes. The Object setter clears the link while filling the controls, so loading
 * never writes back. The host must fill Encodings first for the link's encoding to be selectable.
 */
namespace Renlerix.Enterprise.Automation.Automation.UserInterface
{
  using System;
  using System.IO.Ports;
  using System.Text;
  using System.Windows.Forms;
  using Renlerix.Enterprise.Automation.Automation.Connections;
  using Renlerix.Enterprise.Automation.Properties;

  /// <summary>
  /// Edits the port and line settings of an outgoing serial link; every change is written to the
  /// link at once.
  /// </summary>
  public class OutgoingSerialConnectionEditor : UserControl
  {
    /// <summary>
    /// From 75 to 921600 baud. A stored rate outside this range is shown at the nearest bound.
    /// </summary>
    private readonly NumericUpDown baudRateNumericUpDown = new NumericUpDown { Minimum = 75, Maximum = 921600, Width = 80 };

    /// <summary>
    /// From 5 to 8 data bits.
    /// </summary>
    private readonly NumericUpDown dataBitsNumericUpDown = new NumericUpDown { Minimum = 5, Maximum = 8, Width = 80 };

    private readonly ComboBox encodingComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "EncodingName", Width = 188 };

    private readonly TableLayoutPanel layoutPanel = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Fill, Padding = new Padding(9, 3, 3, 3) };

    private readonly ComboBox parityComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 118 };

    /// <summary>
    /// Editable, so a port that is not currently present can be typed. Its TextChanged event drives
    /// the write.
    /// </summary>
    private readonly ComboBox portComboBox = new ComboBox { Width = 118 };

    private readonly ComboBox stopBitsComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 118 };

    private OutgoingSerialConnection connection;

    public OutgoingSerialConnectionEditor()
    {
      portComboBox.Items.AddRange(SerialPort.GetPortNames());
      // Every value of SerialParity and SerialStopBits is listed, so any stored value can be
      // selected.
      foreach (var parity in Enum.GetValues(typeof(SerialParity))) parityComboBox.Items.Add(parity);
      foreach (var stopBits in Enum.GetValues(typeof(SerialStopBits))) stopBitsComboBox.Items.Add(stopBits);

      AddRow(Resources.PortText, portComboBox);
      AddRow(Resources.BaudRateText, baudRateNumericUpDown);
      AddRow(Resources.DataBitsText, dataBitsNumericUpDown);
      AddRow(Resources.ParityText, parityComboBox);
      AddRow(Resources.StopBitsText, stopBitsComboBox);
      AddRow(Resources.EncodingText, encodingComboBox);
      Controls.Add(layoutPanel);
      Size = new System.Drawing.Size(327, 183);

      portComboBox.TextChanged += (sender, e) => { if (connection != null) connection.Port = portComboBox.Text; };
      baudRateNumericUpDown.ValueChanged += (sender, e) => { if (connection != null) connection.BaudRate = (int)baudRateNumericUpDown.Value; };
      dataBitsNumericUpDown.ValueChanged += (sender, e) => { if (connection != null) connection.DataBits = (int)dataBitsNumericUpDown.Value; };
      // Parity and stop bits are written as the enum values held directly by the selected items.
      parityComboBox.SelectedIndexChanged += (sender, e) => { if (connection != null) connection.Parity = (SerialParity)parityComboBox.SelectedItem; };
      stopBitsComboBox.SelectedIndexChanged += (sender, e) => { if (connection != null) connection.StopBits = (SerialStopBits)stopBitsComboBox.SelectedItem; };
      encodingComboBox.SelectedIndexChanged += (sender, e) =>
        {
          if (connection != null && encodingComboBox.SelectedItem != null) connection.Encoding = (Encoding)encodingComboBox.SelectedItem;
        };
    }

    /// <summary>
    /// Replaces the encoding choices. Call it before Object so the link's encoding can be selected.
    /// </summary>
    public Encoding[] Encodings
    {
      set
      {
        encodingComboBox.Items.Clear();
        encodingComboBox.Items.AddRange(value);
      }
    }

    public OutgoingSerialConnection Object
    {
      get { return connection; }
      set
      {
        // Cleared so the six assignments below do not write back into the link.
        connection = null;
        portComboBox.Text = value.Port;
        // For example, a stored rate of 50 shows as 75 and 1000000 as 921600. The link keeps its
        // own value until the user edits the box.
        baudRateNumericUpDown.Value = Math.Max(baudRateNumericUpDown.Minimum, Math.Min(baudRateNumericUpDown.Maximum, value.BaudRate));
        // Data bits are clamped the same way, so 4 shows as 5 and 9 shows as 8.
        dataBitsNumericUpDown.Value = Math.Max(dataBitsNumericUpDown.Minimum, Math.Min(dataBitsNumericUpDown.Maximum, value.DataBits));
        parityComboBox.SelectedItem = value.Parity;
        stopBitsComboBox.SelectedItem = value.StopBits;
        // With no matching item in Encodings, nothing is selected.
        encodingComboBox.SelectedItem = value.Encoding;
        connection = value;
      }
    }

    private void AddRow(string text, Control control)
    {
      layoutPanel.Controls.Add(new Label { Text = text, AutoSize = true, Anchor = AnchorStyles.Left });
      layoutPanel.Controls.Add(control);
    }
  }
}
