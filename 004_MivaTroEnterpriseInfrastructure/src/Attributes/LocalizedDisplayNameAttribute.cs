using System;
using System.Resources;
using MivaTro.Enterprise.Infrastructure.Resources;

namespace MivaTro.Enterprise.Infrastructure.Attributes
{
    /// <summary>
    /// A class that overrides the base <see cref="DisplayNameAttribute"/>'s <see cref="DisplayName"/> property to return a localized version of the display 
    /// name.
    /// </summary>
    public class LocalizedDisplayNameAttribute : System.ComponentModel.DisplayNameAttribute
    {
        private readonly Type type;
        private readonly string resourceName;

        /// <summary>
        /// Creates a new instance of the <see cref="LocalizedDisplayNameAttribute"/> class with the specified resource manager information.
        /// </summary>
        /// <param name="type">The <see cref="Type"/> that <see cref="ResourceManager"/> should load from.</param>
        /// <param name="resourceName">The name of the string resource that is the display name.</param>
        public LocalizedDisplayNameAttribute(Type type, string resourceName)
        {
            this.type = type;
            this.resourceName = resourceName;
        }

        /// <summary>
        /// Gets the display name for a property or event or method, which is used for display in custom visual designers.
        /// </summary>
        public override string DisplayName
        {
            get
            {
                // The resource manager is fetched on every read. This attribute does not cache it.
                var resourceManager = type.GetResourceManager();
                // GetString resolves against the current UI culture, so the display name follows
                // the UI culture when it is read.
                var value = resourceManager.GetString(resourceName);
                if (!String.IsNullOrEmpty(value))
                {
                    return value;
                }
                // A missing or empty resource falls back to the key itself, so a display name is
                // never blank.
                return resourceName;
            }
        }
    }
}
