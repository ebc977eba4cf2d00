/*
 * Shows and edits an incoming network link's name, listening port and text encoding in a
 * two-column table of labels and controls. Each control writes straight to the link when it
 * changes, but only once a link is attached. The Object setter detaches the link while it fills
 * the controls, so loading does not write values back, and then attaches it.
 */
namespace Renlerix.Enterprise.Automation.Automation.UserInterface
{
  using System;
  using System.Drawing;
  using System.Text;
  using System.Windows.Forms;
  using Renlerix.Enterprise.Automation.Automation.Connections;
  using Renlerix.Enterprise.Automation.Properties;
  using MivaTro.Enterprise.Infrastructure.UserInterface.ObjectEditor;

  /// <summary>
  /// Edits the name, listening port and encoding of an incoming network link.
  /// </summary>
  public class IncomingNetworkConnectionEditor : UserControl, IObjectEditor<IncomingNetworkConnection>
  {
    /// <summary>
    /// Items are Encoding objects shown by EncodingName. Only the two added in the constructor can
    /// be picked.
    /// </summary>
    private readonly ComboBox encodingComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "EncodingName", Width = 188 };

    private readonly TableLayoutPanel layoutPanel = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Fill, Padding = new Padding(9) };

    private readonly TextBox nameTextBox = new TextBox { Width = 188 };

    /// <summary>
    /// Range 0 to 65535, the full port range.
    /// </summary>
    private readonly NumericUpDown portNumericUpDown = new NumericUpDown { Minimum = 0, Maximum = 65535, Width = 80 };

    private IncomingNetworkConnection connection;

    public IncomingNetworkConnectionEditor()
    {
      encodingComboBox.Items.AddRange(new[] { Encoding.Default, Encoding.Unicode });
      AddRow(Resources.NameText, nameTextBox);
      AddRow(Resources.PortText, portNumericUpDown);
      AddRow(Resources.EncodingText, encodingComboBox);
      Controls.Add(layoutPanel);
      Size = new Size(327, 100);

      nameTextBox.TextChanged += (sender, e) => { if (connection != null) connection.Name = nameTextBox.Text; };
      portNumericUpDown.ValueChanged += (sender, e) => { if (connection != null) connection.Port = (int)portNumericUpDown.Value; };
      encodingComboBox.SelectedIndexChanged += (sender, e) =>
        {
          if (connection != null && encodingComboBox.SelectedItem != null) connection.Encoding = (Encoding)encodingComboBox.SelectedItem;
        };
    }

    public IncomingNetworkConnection Object
    {
      get { return connection; }
      set
      {
        // Cleared first so the change events fired by the three assignments below skip writing.
        // Without this, loading would write the clamped port back into the link.
        connection = null;
        nameTextBox.Text = value.Name;
        // A stored port outside 0 to 65535 is shown at the nearest bound, since setting Value out
        // of range would throw; for example, 70000 shows as 65535.
        portNumericUpDown.Value = Math.Max(portNumericUpDown.Minimum, Math.Min(portNumericUpDown.Maximum, value.Port));
        // An encoding that is not one of the two listed leaves nothing selected.
        encodingComboBox.SelectedItem = value.Encoding;
        connection = value;
      }
    }

    public Image ObjectImage
    {
      get { return Resources.network_32; }
    }

    public string ObjectName
    {
      get { return Resources.IncomingNetworkConnectionText; }
    }

    /// <summary>
    /// Always accepts, because the port box cannot hold an out-of-range value.
    /// </summary>
    public bool ValidateObject()
    {
      return true;
    }

    /// <summary>
    /// Each call fills one row, with the label in the first column and the control in the second.
    /// </summary>
    private void AddRow(string text, Control control)
    {
      layoutPanel.Controls.Add(new Label { Text = text, AutoSize = true, Anchor = AnchorStyles.Left });
      layoutPanel.Controls.Add(control);
    }
  }
}
