/*
 * Supplies a display name attribute whose text is looked up once, at construction, from the
 * resource manager tied to a given type, with a supplied default as the fallback.
 */
using System;
using System.Resources;
using System.Text;

namespace MivaTro.Enterprise.Infrastructure.Resources
{
    public class ResourceDisplayNameAttribute : System.ComponentModel.DisplayNameAttribute
    {
        public ResourceDisplayNameAttribute(string resourceName, string defaultValue, Type type)
            : base(GetResourceName(resourceName, defaultValue, type))
        {
        }

        private static string GetResourceName(string resourceName, string defaultValue, Type type)
        {
            ResourceManager resource = type.GetResourceManager();
            string name = resource.GetString(resourceName);

            // A missing key and an empty resource string both give defaultValue, so a blank
            // resource entry cannot blank out the label.
            if (string.IsNullOrEmpty(name))
            {
                return defaultValue;
            }

            return name;
        }
    }
}
