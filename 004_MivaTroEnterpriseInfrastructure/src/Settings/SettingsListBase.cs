/*
 * Base for a named collection of settings groups that is saved as one file. The constructor builds
 * the file path from the drive, company, product and Name, so Name must already give its value
 * during base construction, before the derived constructor body runs. Initialize subscribes to
 * SaveRequested on each SettingsBase in List. Each such request is re-raised by the list and then
 * triggers SaveSettings, which writes the whole object to the file. Groups can be looked up by
 * exact Name or by type.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.Resources;
using MivaTro.Enterprise.Infrastructure.Xml;

namespace MivaTro.Enterprise.Infrastructure.Settings
{
    public abstract class SettingsListBase : ISettingsList
    {
        public abstract string Name { get; }
        protected string displayName;
        protected string settingsFile;

        public abstract IEnumerable<ISettings> List { get; }

        public event SaveRequestedEvent SaveRequested;
        protected string extension = ".xml";

        /// <summary>
        /// The virtual Name and ProductName are called here, from the base constructor, so
        /// overrides must not depend on fields that the derived constructor sets.
        /// </summary>
        public SettingsListBase()
        {
            SetFileLocation();
        }

        public virtual Icon Icon
        {
            get
            {
                return null;
            }
        }

        public virtual string DisplayName
        {
            get
            {
                if (this.displayName == null)
                {
                    ResourceManager resourceManager = this.GetType().GetResourceManager();
                    // An empty resource string is kept; only a missing key falls back to Name.
                    this.displayName = resourceManager.GetString(this.Name + "Text");

                    if (this.displayName == null)
                    {
                        this.displayName = this.Name;
                    }
                }

                return this.displayName;
            }
        }

        protected virtual string Extension
        {
            get
            {
                return this.extension;
            }
        }

        protected virtual string ProductName
        {
            get
            {
                return Application.ProductName;
            }
        }

        public string SettingsFile
        {
            get { return settingsFile; }
        }

        protected virtual void Initialize()
        {
            // Nothing in this class calls Initialize, so a subclass must call it once List is
            // ready. Calling it twice subscribes each group twice, and one request then saves
            // twice.
            IEnumerable<ISettings> list = this.List;

            if (list != null)
            {
                // Only SettingsBase instances are subscribed, so other ISettings objects in List
                // cannot start a save.
                foreach (SettingsBase settings in list.OfType<SettingsBase>())
                {
                    settings.SaveRequested += new SaveRequestedEvent(settings_SaveRequested);
                }
            }
        }

        /// <summary>
        /// Produces a path such as C:\Company\Product\Name.xml. If no C: drive exists, the root of
        /// the system directory is used; Mono has none (it is empty), and the separator added
        /// then gives the file system's root. The extension field is used here, not the Extension
        /// property.
        /// </summary>
        protected void SetFileLocation()
        {
            string root = "C:\\";
            // Drive names from DriveInfo take the form "C:\", so an exact string comparison
            // detects the C drive.
            bool hasCDrive = DriveInfo.GetDrives().Any(item => item.Name == root);
            if (hasCDrive == false)
            {
                root = Path.GetPathRoot(Environment.SystemDirectory + Path.DirectorySeparatorChar);
            }
            string folder = Path.Combine(root, Application.CompanyName);
            folder = Path.Combine(folder, ProductName);

            settingsFile = Path.Combine(folder, Name + extension);
        }

        protected void OnSaveRequested(SettingsBase settings)
        {
            if (SaveRequested != null)
            {
                SaveRequested(settings);
            }

            // Listeners run before the file is written, so changes they make are included in the
            // save.
            SaveSettings();
        }

        #region Retrieving Settings

        public ISettings GetSettings(string name)
        {
            return this.List.FirstOrDefault(item => item.Name == name);
        }

        public T GetSettings<T>() where T : ISettings
        {
            // Returns the first group assignable to T, so a base type also matches derived groups.
            // When no group matches, the cast of null throws if T is a value type.
            return (T)this.List.FirstOrDefault(item => item is T);
        }

        #endregion

        #region Reading and Writing to File

        public virtual void LoadSettings()
        {
            // ReadObject and WriteObject work on this whole list object, with settingsFile as the
            // path.
            this.ReadObject(settingsFile);
        }

        public virtual void SaveSettings()
        {
            this.WriteObject(settingsFile);
        }

        #endregion

        void settings_SaveRequested(SettingsBase settings)
        {
            OnSaveRequested(settings);
        }
    }
}
