namespace Renlerix.Enterprise.Automation.Automation
{
    using System;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using MivaTro.Enterprise.Infrastructure.Xml;
    using MivaTro.Enterprise.Logging;

    /// <summary>
    /// A manager whose settings are saved to one XML file and shown in one window. Log lines go to
    /// Logger and are dropped while no logger is set.
    /// </summary>
    public abstract class BaseManager
    {
        #region Fields

        private readonly object settingsLock = new object();

        #endregion

        #region Constructors

        protected BaseManager(string settingsFile)
        {
            this.SettingsFile = settingsFile;
        }

        #endregion

        #region Public Properties

        [XmlIgnore]
        public ILogger Logger { get; set; }

        [XmlIgnore]
        public Form ManagerForm { get; protected set; }

        public string SettingsFile { get; private set; }

        #endregion

        #region Public Methods and Operators

        public bool HasFocus()
        {
            return this.ManagerForm != null && this.ManagerForm.ContainsFocus;
        }

        public void Hide()
        {
            this.ManagerForm.Hide();
        }

        public bool IsFormVisible()
        {
            return this.ManagerForm != null && this.ManagerForm.Visible;
        }

        public void Log(string message)
        {
            if (this.Logger != null)
            {
                this.Logger.Log(message);
            }
        }

        public void Log(string message, Exception exception)
        {
            if (this.Logger != null)
            {
                this.Logger.Log(message, exception);
            }
        }

        public void Log(string message, Exception exception, LogLevel level)
        {
            if (this.Logger != null)
            {
                this.Logger.Log(message, exception, level);
            }
        }

        /// <summary>
        /// Devices save from worker threads too, so writes to the file are taken one at a time.
        /// </summary>
        public void SaveSettings()
        {
            lock (this.settingsLock)
            {
                this.WriteObject(this.SettingsFile);
            }
        }

        public virtual void ShowSettings()
        {
            this.ManagerForm.Show();
            this.ManagerForm.Activate();
        }

        #endregion
    }
}
