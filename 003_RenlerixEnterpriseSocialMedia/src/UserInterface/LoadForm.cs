/*
 * Borderless progress form used as an IProgressListener. Update and Finish can be called from any
 * thread, since each re-invokes itself on the UI thread before touching controls. Status sets the
 * label directly and has no such marshalling.
 */
using System;
using System.Windows.Forms;
using Renlerix.Enterprise.SocialMedia.Workers.Io;

namespace Renlerix.Enterprise.SocialMedia.UserInterface
{
    public partial class LoadForm : Form, IProgressListener
    {
        public LoadForm()
        {
            InitializeComponent();
        }

        public string Status
        {
            set
            {
                label1.Text = value;
            }
        }

        public bool Success { get; set; }

        #region IProgressListener Members

        public void Update(int current, int total)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<int, int>(Update), new object[] {current, total});
                return; 
            }

            // Maximum is set before Value so that a growing total is accepted; a current value
            // above total still throws.
            progressBar1.Maximum = total;
            progressBar1.Value = current;

        }

        public void Finish(bool success)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<bool>(Finish), new object[] { success });
                return; 
            }

            // Success is recorded before Close so the caller can read it after the form closes.
            Success = success;
            Close();
        }

        #endregion
    }
}
