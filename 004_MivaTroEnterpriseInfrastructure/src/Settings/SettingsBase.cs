/*
 * Base for a named group of settings, each held as an object under a string key in an in-memory
 * dictionary. Readers use GetValue, which returns null or default(T) for unknown keys. Writers use
 * SetValue, which stores the value and raises SettingChanged only when the value differs from what
 * was stored. The display name and image are worked out on request: the name from a resource keyed
 * by Name plus "Text", and the image from ImageName. RequestSave only raises SaveRequested, and
 * writing is left to whoever listens.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using MivaTro.Enterprise.Infrastructure.Resources;

namespace MivaTro.Enterprise.Infrastructure.Settings
{
    public abstract class SettingsBase : ISettingsBase, ISettings
    {
        public abstract string Name { get; }
        protected string displayName;

        /// <summary>
        /// Created in the constructor, before any derived constructor body runs, so subclasses can
        /// use it from their own constructors.
        /// </summary>
        protected Dictionary<string, object> settings;

        public event SettingChangedEvent SettingChanged;
        public event SaveRequestedEvent SaveRequested;

        #region Construction

        public SettingsBase()
        {
            settings = new Dictionary<string, object>();
        }

        #endregion

        #region ISettingsItem

        public virtual string ImageName
        {
            get
            {
                return null;
            }
        }

        public virtual Image Image
        {
            get
            {
                if (ImageName != null)
                {
                    // A subclass only has to override ImageName to get an image, because the
                    // shared GetImage helper does the lookup.
                    return this.GetImage(ImageName, 16);
                }

                return null;
            }
        }

        public virtual Type EditorType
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
                // The result is cached, so the resource lookup runs once. For example, Name
                // "General" looks up "GeneralText" and falls back to "General" only when that key
                // is missing; an empty resource string is kept.
                if (this.displayName == null)
                {
                    ResourceManager resourceManager = this.GetType().GetResourceManager();
                    this.displayName = resourceManager.GetString(this.Name + "Text");

                    if (this.displayName == null)
                    {
                        this.displayName = this.Name;
                    }
                }

                return this.displayName;
            }
        }

        #endregion

        #region Settings

        protected virtual void OnSettingChanged(string setting)
        {
            if (SettingChanged != null)
            {
                SettingChanged(setting);
            }
        }

        public virtual object GetValue(string setting)
        {
            if (settings.ContainsKey(setting))
            {
                return settings[setting];
            }

            return null;
        }

        public virtual T GetValue<T>(string setting)
        {
            if (settings.ContainsKey(setting))
            {
                // This is a plain cast, so a stored value of another type throws instead of giving
                // default(T), and a stored null throws when T is a value type.
                return (T)settings[setting];
            }

            return default(T);
        }

        public virtual void SetValue(string setting, object value)
        {
            object existing = null;

            bool isSame = false;

            if (settings.TryGetValue(setting, out existing))
            {
                // A stored null never counts as equal, so setting null over null still overwrites
                // and raises SettingChanged. A key that was absent also always counts as a change.
                isSame = ((existing != null) && existing.Equals(value));
            }

            if (isSame == false)
            {
                settings[setting] = value;
                OnSettingChanged(setting);
            }
        }

        public virtual void RequestSave()
        {
            if (SaveRequested != null)
            {
                SaveRequested(this);
            }
        }

        #endregion
    }
}
