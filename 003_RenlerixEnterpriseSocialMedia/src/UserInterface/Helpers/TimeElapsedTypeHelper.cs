/*
 * Extension methods that give a localized unit name for a TimeElapsedType value. Each one reads a
 * resource key from an attribute on the enum value and looks that key up under Resources.Culture.
 */
namespace Renlerix.Enterprise.SocialMedia.UserInterface.Helpers
{
    using MivaTro.Enterprise.Infrastructure.Extensions;

    using Renlerix.Enterprise.SocialMedia.Objects;
    using Renlerix.Enterprise.SocialMedia.Objects.Attributes;
    using Renlerix.Enterprise.SocialMedia.Properties;

    /// <summary>
    /// Unit names for elapsed-time text, read from the resources that each TimeElapsedType names.
    /// </summary>
    public static class TimeElapsedTypeHelper
    {
        public static string GetSingularName(this TimeElapsedType type)
        {
            // ResourceManager.GetString returns null when the key is absent, so an attribute name
            // with no matching resource yields null text.
            return Resources.ResourceManager.GetString(type.GetAttribute<SingularNameAttribute>().Name, Resources.Culture);
        }

        public static string GetPluralName(this TimeElapsedType type)
        {
            // Same lookup keyed by PluralNameAttribute, so every enum value needs both attributes
            // for both methods to work.
            return Resources.ResourceManager.GetString(type.GetAttribute<PluralNameAttribute>().Name, Resources.Culture);
        }
    }
}
