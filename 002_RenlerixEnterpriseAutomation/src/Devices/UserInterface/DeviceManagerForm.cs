namespace Renlerix.Enterprise.Automation.Devices.UserInterface
{
    using System.Drawing;
    using System.Windows.Forms;
    using Renlerix.Enterprise.Automation.Properties;

    /// <summary>
    /// The device manager's window: the device list and command log of DeviceManagerControl.
    /// Closing it only hides it, so the manager can show the same window again.
    /// </summary>
    public class DeviceManagerForm : Form
    {
        #region Fields

        private readonly DeviceManagerControl deviceManagerControl;

        #endregion

        #region Constructors

        public DeviceManagerForm(DeviceManager manager)
        {
            this.Text = Resources.DeviceManagerText;
            this.ClientSize = new Size(800, 500);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.deviceManagerControl = new DeviceManagerControl { Dock = DockStyle.Fill };
            this.Controls.Add(this.deviceManagerControl);
            this.deviceManagerControl.Initialize(manager);
        }

        #endregion

        #region Public Methods and Operators

        public void ResetItems()
        {
            this.deviceManagerControl.ResetItems();
        }

        #endregion

        #region Methods

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }

            base.OnFormClosing(e);
        }

        #endregion
    }
}
