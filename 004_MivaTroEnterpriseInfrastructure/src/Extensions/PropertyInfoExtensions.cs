/*
 * Looks up attributes on properties through Attribute.GetCustomAttributes with inheritance on, so
 * it also finds attributes on an overridden base property. GetAttribute returns the first match or
 * null, and the two-parameter forms unwrap ValueAttribute.Value with a fallback. IsBrowsable and
 * GetDisplayName build on GetAttribute and supply defaults when the attribute is missing.
 */
namespace MivaTro.Enterprise.Infrastructure.Extensions
{
    using System;
    using System.Reflection;
    using MivaTro.Enterprise.Infrastructure.Attributes;

    public static class PropertyInfoExtensions
    {
        #region GetAttribute

        public static AttributeType GetAttribute<AttributeType>(this PropertyInfo property) where AttributeType : Attribute
        {
            var attributeType = typeof(AttributeType);
            // IsSubclassOf excludes the type itself, so asking for Attribute returns null.
            if (attributeType.IsSubclassOf(typeof(Attribute)) == false)
            {
                return default(AttributeType);
            }

            var attributes = Attribute.GetCustomAttributes(property, attributeType, true);
            if (attributes.Length == 0)
            {
                return default(AttributeType);
            }

            return attributes[0] as AttributeType;
        }

        /// <summary>
        /// The fallback is default(ValueType), such as 0, false or null.
        /// </summary>
        public static ValueType GetAttribute<AttributeType, ValueType>(this PropertyInfo property) where AttributeType : ValueAttribute
        {
            return property.GetAttribute<AttributeType, ValueType>(default(ValueType));
        }

        public static ValueType GetAttribute<AttributeType, ValueType>(this PropertyInfo property, ValueType defaultValue) where AttributeType : ValueAttribute
        {
            var attributeType = typeof(AttributeType);
            if (attributeType.IsSubclassOf(typeof(ValueAttribute)) == false)
            {
                return defaultValue;
            }

            var attributes = Attribute.GetCustomAttributes(property, attributeType, true);
            if (attributes.Length == 0)
            {
                return defaultValue;
            }

            // Throws InvalidCastException when Value holds a type other than ValueType.
            return (ValueType)(attributes[0] as ValueAttribute).Value;
        }

        public static bool HasAttribute<AttributeType>(this PropertyInfo property)
        {
            var attributeType = typeof(AttributeType);
            // This method has no type constraint, so this check turns a non-attribute type into
            // false rather than an exception from GetCustomAttributes.
            if (attributeType.IsSubclassOf(typeof(Attribute)) == false)
            {
                return false;
            }

            var attributes = Attribute.GetCustomAttributes(property, attributeType, true);
            return attributes.Length > 0;
        }

        #endregion

        public static bool IsBrowsable(this PropertyInfo property)
        {
            var attributes = property.GetAttribute<System.ComponentModel.BrowsableAttribute>();
            // A property without BrowsableAttribute counts as browsable.
            return (attributes != null) ? attributes.Browsable : true;
        }

        public static string GetDisplayName(this PropertyInfo property)
        {
            var attribute = property.GetAttribute<System.ComponentModel.DisplayNameAttribute>();
            // Falls back to the declared name when no DisplayNameAttribute is present.
            return (attribute != null) ? attribute.DisplayName : property.Name;
        }
    }
}
