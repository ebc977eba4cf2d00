/*
 * Looks up attributes on types and iterates over a type's base chain. The presence test and the
 * single-parameter GetAttribute read only attributes declared on the type itself. The value forms
 * pass inherit as true, so they also see attributes on base classes; they unwrap
 * ValueAttribute.Value with a fallback, which the typed helpers fix to false, 0, 0.0 or an empty
 * string.
 */
namespace MivaTro.Enterprise.Infrastructure.Extensions
{
    using System;
    using System.Collections.Generic;

    using MivaTro.Enterprise.Infrastructure.Attributes;

    public static class TypeExtensions
    {
        public static bool AttributeExists<AttributeType>(this Type type)
        {
            return type.GetCustomAttributes(typeof(AttributeType), false).Length > 0;
        }

        public static AttributeType GetAttribute<AttributeType>(this Type type)
        {
            var attributes = type.GetCustomAttributes(typeof(AttributeType), false);
            if (attributes.Length == 0)
            {
                return default(AttributeType);
            }

            return (AttributeType)attributes[0];
        }

        public static ValueType GetAttribute<AttributeType, ValueType>(this Type type, ValueType defaultValue)
        {
            // IsSubclassOf is false for ValueAttribute itself, so only derived types are read. A
            // Value of a type other than ValueType makes the cast throw.
            if (typeof(AttributeType).IsSubclassOf(typeof(ValueAttribute)) == false)
            {
                return defaultValue;
            }

            var attributes = type.GetCustomAttributes(typeof(AttributeType), true);
            if (attributes.Length == 0)
            {
                return defaultValue;
            }

            return (ValueType)(attributes[0] as ValueAttribute).Value;
        }

        public static ValueType GetAttribute<AttributeType, ValueType>(this Type type)
        {
            return type.GetAttribute<AttributeType, ValueType>(default(ValueType));
        }

        public static bool GetBoolAttribute<AttributeType>(this Type type)
        {
            return type.GetAttribute<AttributeType, bool>(false);
        }

        public static double GetDoubleAttribute<AttributeType>(this Type type)
        {
            return type.GetAttribute<AttributeType, double>(0.0);
        }

        public static int GetIntAttribute<AttributeType>(this Type type)
        {
            return type.GetAttribute<AttributeType, int>(0);
        }

        public static string GetStringAttribute<AttributeType>(this Type type)
        {
            return type.GetAttribute<AttributeType, string>("");
        }

        public static string GetStringAttribute<AttributeType>(this Type type, string defaultValue)
        {
            return type.GetAttribute<AttributeType, string>(defaultValue);
        }

        /// <summary>
        /// Lazily yields the type first and then each base up to Object, such as String and then
        /// Object. An interface yields only itself because its BaseType is null, and a null type
        /// yields nothing.
        /// </summary>
        public static IEnumerable<Type> GetInheritancHierarchy(this Type type)
        {
            for (var current = type; current != null; current = current.BaseType)
            {
                yield return current;
            }
        }
    }
}
