/*
 * Reads attributes off enum members by reflection: it finds the member's field by the name that
 * the value's ToString gives and reads that field's attributes. The typed helpers fix the value
 * type and the fallback for GetAttribute, which pulls Value out of ValueAttribute subclasses.
 * GetDescription, ToEnum and TryParse cover display text and string parsing. Values that map to no
 * single field, such as combined flags or undefined numbers, find no field and take the fallback
 * path.
 */
namespace MivaTro.Enterprise.Infrastructure.Extensions
{
    using System;
    using System.ComponentModel;

    using MivaTro.Enterprise.Infrastructure.Attributes;

    public static class EnumExtensions
    {
        public static AttributeType GetAttribute<AttributeType>(this Enum value)
        {
            // Get the type
            var valueType = value.GetType();

            // ToString names the member; for a value without a single named member, GetField
            // returns null and an empty array stands in.
            var field = valueType.GetField(value.ToString());
            var attributes = field == null ? new object[0] : field.GetCustomAttributes(typeof(AttributeType), false);
            if (attributes.Length == 0)
            {
                // Falls back to an attribute declared on the enum type itself, so one type-level
                // attribute can serve every member that lacks its own.
                attributes = valueType.GetCustomAttributes(typeof(AttributeType), false);
                if (attributes.Length == 0)
                {
                    return default(AttributeType);
                }
            }

            return (AttributeType)attributes[0];
        }

        public static ValueType GetAttribute<AttributeType, ValueType>(this Enum value, ValueType defaultValue)
        {
            // IsSubclassOf is false for ValueAttribute itself, so only derived attribute types are
            // read, and this lookup has no type-level fallback. The cast of Value throws if Value
            // doesn't hold a ValueType.
            if (typeof(AttributeType).IsSubclassOf(typeof(ValueAttribute)) == false)
            {
                return defaultValue;
            }

            // Get the type
            var valueType = value.GetType();

            var field = valueType.GetField(value.ToString());
            var attributes = field == null ? new object[0] : field.GetCustomAttributes(typeof(AttributeType), false);
            if (attributes.Length == 0)
            {
                return defaultValue;
            }

            return (ValueType)(attributes[0] as ValueAttribute).Value;
        }

        public static ValueType GetAttribute<AttributeType, ValueType>(this Enum value)
        {
            return value.GetAttribute<AttributeType, ValueType>(default(ValueType));
        }

        public static bool GetBoolAttribute<AttributeType>(this Enum value)
        {
            return value.GetAttribute<AttributeType, bool>(false);
        }

        public static double GetDoubleAttribute<AttributeType>(this Enum value)
        {
            return value.GetAttribute<AttributeType, double>(0.0);
        }

        public static int GetIntAttribute<AttributeType>(this Enum value)
        {
            return value.GetAttribute<AttributeType, int>(0);
        }

        public static string GetStringAttribute<AttributeType>(this Enum value)
        {
            return value.GetAttribute<AttributeType, string>("");
        }

        public static string GetStringAttribute<AttributeType>(this Enum value, string defaultValue)
        {
            return value.GetAttribute<AttributeType, string>(defaultValue);
        }

        public static string GetDescription(this Enum value)
        {
            // Get the type
            var valueType = value.GetType();

            var field = valueType.GetField(value.ToString());
            var attributes = field == null ? new object[0] : field.GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes.Length == 0)
            {
                return value.ToString();
            }

            return (attributes[0] as DescriptionAttribute).Description;
        }

        /// <summary>
        /// A non-enum struct throws instead of returning. Unknown or null text gives default(T),
        /// the value zero.
        /// </summary>
        public static T ToEnum<T>(this string value) where T : struct
        {
            if (!typeof(Enum).IsAssignableFrom(typeof(T)))
            {
                throw new InvalidOperationException("Generic type must be of Enum");
            }

            T result;

            return TryParse(value, out result) ? result : default(T);
        }

        public static bool TryParse<TEnum>(string value, out TEnum result) where TEnum : struct
        {
            // IsDefined with a string checks member names only, and case-sensitively, so "1" or a
            // wrongly cased name parses as false.
            var parsed = value != null && Enum.IsDefined(typeof(TEnum), value);
            result = parsed ? (TEnum)Enum.Parse(typeof(TEnum), value) : default(TEnum);
            return parsed;
        }
    }
}
