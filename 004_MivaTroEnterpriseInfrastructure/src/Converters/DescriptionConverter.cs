/*
 * Converts enum values to and from display text, using each member's Description attribute when it
 * has one and its name otherwise. The constructor builds one map from boxed enum value to text.
 * ConvertTo reads that map forward and ConvertFrom scans it backward, so both directions agree on
 * the same text. Text that matches no entry, and any non-string input, falls back to the first
 * mapped value.
 */
namespace MivaTro.Enterprise.Infrastructure.Converters
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Reflection;

    public class DescriptionConverter : EnumConverter
    {
        /// <summary>
        /// First key of the map, or null when the enum has no members; it is returned for every
        /// input that can't be resolved.
        /// </summary>
        protected object defaultValue;
        protected Dictionary<object, string> dictionary;

        public DescriptionConverter(Type type)
            : base(type)
        {
            this.dictionary = new Dictionary<object, string>();
            // GetFields also returns the instance field that holds the underlying number, and the
            // FieldType check keeps only the static member fields. If two members share a value,
            // whichever field is visited last overwrites the text for that value.
            foreach (var info in this.EnumType.GetFields())
            {
                if (info.FieldType == this.EnumType)
                {
                    var attributes = info.GetCustomAttributes(typeof(DescriptionAttribute), false) as DescriptionAttribute[];

                    var value = Enum.Parse(this.EnumType, info.Name);
                    if (attributes.Length == 0)
                    {
                        this.dictionary[value] = info.Name;
                    }
                    else
                    {
                        this.dictionary[value] = attributes[0].Description;
                    }
                }
            }

            // Guarded because First throws on an empty dictionary.
            if (this.dictionary.Count > 0)
            {
                this.defaultValue = this.dictionary.First().Key;
            }
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }

            return base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string) || destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
            {
                return true;
            }

            return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// Non-string values never reach the base converter here, so a number, for example, yields
        /// the default value rather than the matching member.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value is string)
            {
                return this.ConvertFromString(value.ToString());
            }

            return this.defaultValue;
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (value == null)
            {
                return null;
            }

            // Strings pass through unchanged, whatever the destination type.
            if (value is string)
            {
                return value;
            }

            if (destinationType == typeof(string))
            {
                return this.ConvertToString(value);
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        protected string ConvertToString(object value)
        {
            if (this.dictionary.ContainsKey(value))
            {
                return this.dictionary[value];
            }

            return value.ToString();
        }

        /// <summary>
        /// Matches either the member name or its text, case-sensitively. For enum Color {
        /// [Description("Dark red")] Maroon, Blue }, both "Maroon" and "Dark red" give Maroon,
        /// while "dark red" gives the default.
        /// </summary>
        protected object ConvertFromString(string text)
        {
            foreach (var info in this.dictionary)
            {
                if (info.Key.ToString() == text || info.Value == text)
                {
                    return info.Key;
                }
            }

            return this.defaultValue;
        }
    }
}
