/*
 * Edits an outgoing network link's address, port and encoding, and is meant to be embedded in
 * another editor. The host supplies the encoding choices through Encodings and can lock the port
 * with ReadOnlyPort. Each control writes to the attached link when it changes. The Object setter
 * detaches the link while loading values, so loading does not write back.
 */
namespace Renlerix.Enterprise.Automation.Automation.UserInterface
{
  using System;
  using System.Text;
  using System.Windows.Forms;
  using Renlerix.Enterprise.Automation.Automation.Connections;
  using Renlerix.Enterprise.Automation.Properties;

  /// <summary>
  /// Edits the address, port and encoding of an outgoing network link; every change is written
  /// to the link at once.
  /// </summary>
  public class OutgoingNetworkConnectionEditor : UserControl
  {
    private readonly TextBox addressTextBox = new TextBox { Width = 188 };

    private readonly ComboBox encodingComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "EncodingName", Width = 188 };

    private readonly TableLayoutPanel layoutPanel = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Fill, Padding = new Padding(9, 3, 3, 3) };

    /// <summary>
    /// The minimum is 1, unlike the incoming editor, so port 0 cannot be chosen here.
    /// </summary>
    private readonly NumericUpDown portNumericUpDown = new NumericUpDown { Minimum = 1, Maximum = 65535, Width = 80 };

    private OutgoingNetworkConnection connection;

    public OutgoingNetworkConnectionEditor()
    {
      AddRow(Resources.AddressText, addressTextBox);
      AddRow(Resources.PortText, portNumericUpDown);
      AddRow(Resources.EncodingText, encodingComboBox);
      Controls.Add(layoutPanel);
      Size = new System.Drawing.Size(327, 100);

      addressTextBox.TextChanged += (sender, e) => { if (connection != null) connection.Address = addressTextBox.Text; };
      portNumericUpDown.ValueChanged += (sender, e) => { if (connection != null) connection.Port = (int)portNumericUpDown.Value; };
      encodingComboBox.SelectedIndexChanged += (sender, e) =>
        {
          if (connection != null && encodingComboBox.SelectedItem != null) connection.Encoding = (Encoding)encodingComboBox.SelectedItem;
        };
    }

    /// <summary>
    /// Write-only and replaces the whole list. Set it before Object; otherwise the link's encoding
    /// finds no item to select.
    /// </summary>
    public Encoding[] Encodings
    {
      set
      {
        encodingComboBox.Items.Clear();
        encodingComboBox.Items.AddRange(value);
      }
    }

    public OutgoingNetworkConnection Object
    {
      get { return connection; }
      set
      {
        // Cleared so the address, port and encoding assignments below do not write back into the
        // link.
        connection = null;
        addressTextBox.Text = value.Address;
        // A port outside the range is shown at the nearest bound.
        portNumericUpDown.Value = Math.Max(portNumericUpDown.Minimum, Math.Min(portNumericUpDown.Maximum, value.Port));
        // Selects only if Encodings holds a matching item; otherwise nothing is selected.
        encodingComboBox.SelectedItem = value.Encoding;
        connection = value;
      }
    }

    /// <summary>
    /// True disables the port box: the value still shows, and the link keeps its port.
    /// </summary>
    public bool ReadOnlyPort
    {
      get { return !portNumericUpDown.Enabled; }
      set { portNumericUpDown.Enabled = !value; }
    }

    private void AddRow(string text, Control control)
    {
      layoutPanel.Controls.Add(new Label { Text = text, AutoSize = true, Anchor = AnchorStyles.Left });
      layoutPanel.Controls.Add(control);
    }
  }
}
