/*
 * Converts enum values to and from localized display text. The constructor builds a value-to-text
 * dictionary once from the enum type's resource manager, using the culture in
 * AssemblyLocalization.Culture at that moment. ConvertTo and ConvertFrom then read only that
 * dictionary, falling back to enum names and finally to defaultValue. Resource keys are the field
 * name plus "Text", prefixed with the enum type name when ResourceEnumOptionsAttribute asks for
 * it, or replaced outright by a ResourceNameAttribute on the field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Linq;
using MivaTro.Enterprise.Infrastructure.Extensions;
using MivaTro.Enterprise.Infrastructure.Localization;
using MivaTro.Enterprise.Infrastructure.UserInterface.Attributes;

namespace MivaTro.Enterprise.Infrastructure.Resources
{
   public class ResourceEnumConverter : EnumConverter
   {
      /// <summary>
      /// Suffix appended to a field name to form its default resource key, e.g. field Red gives
      /// "RedText".
      /// </summary>
      protected const String TextPostfix = "Text";

      /// <summary>
      /// Returned when text or a value cannot be matched; stays null when no field received a
      /// dictionary entry.
      /// </summary>
      protected object defaultValue;

      /// <summary>
      /// Holds only fields that have either a resource string or a ResourceNameAttribute; other
      /// fields fall back to their enum name in ConvertToString.
      /// </summary>
      protected Dictionary<object, String> dictionary;

      public ResourceEnumConverter(Type type)
         : base(type)
      {
         dictionary = new Dictionary<object, String>();

         var manager = type.GetResourceManager();

         // With UseEnumClassName set, enum Color's field Red is looked up as "ColorRedText"
         // instead of "RedText".
         bool useEnumClassName = false;
         ResourceEnumOptionsAttribute enumOptionsAttribute = type.GetAttribute<ResourceEnumOptionsAttribute>();
         if (enumOptionsAttribute != null)
            useEnumClassName = enumOptionsAttribute.UseEnumClassName;
         // Captured once, so later changes to the culture do not affect an already built
         // converter.
         var culture = AssemblyLocalization.Culture;
         foreach (var field in EnumType.GetFields())
         {
            // Special-name fields, such as the enum's value__ backing field, are not enum members
            // and are skipped.
            if (field.IsSpecialName)
               continue;
            object name = Enum.Parse(EnumType, field.Name);
            string resourceName = field.Name + TextPostfix;
            if (useEnumClassName)
               resourceName = EnumType.Name + resourceName;
            // An explicit resource name replaces the whole key, including any class-name prefix.
            var nameAttributes = field.GetCustomAttributes(typeof(ResourceNameAttribute), false) as ResourceNameAttribute[];
            if (nameAttributes.Length > 0)
               resourceName = nameAttributes[0].Name;
            var resourceText = manager.GetString(resourceName, culture);
            // When the resource is missing but a ResourceNameAttribute exists, the attribute's
            // name itself becomes the display text.
            if (resourceText != null)
               dictionary[name] = resourceText;
            else if (nameAttributes.Length > 0)
               dictionary[name] = resourceName;
         }
         // The first entry enumerated becomes the fallback for failed conversions.
         if (dictionary.Count > 0)
            defaultValue = dictionary.First().Key;
      }

      public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
      {
         if (sourceType == typeof(String))
            return true;
         return base.CanConvertFrom(context, sourceType);
      }

      public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
      {
         if (destinationType == typeof(String) || destinationType == typeof(InstanceDescriptor))
            return true;
         return base.CanConvertTo(context, destinationType);
      }

      public override Object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, Object value)
      {
         if (value is String)
            return ConvertFromString(value.ToString());
         // Any non-string input yields defaultValue, without calling the base converter.
         return defaultValue;
      }

      public override Object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, Object value, Type destinationType)
      {
         if (value == null)
            return null;
         // Strings are passed through unchanged, whatever the destination type.
         if (value is String)
            return value;
         if (destinationType == typeof(String))
            return ConvertToString(value);
         return base.ConvertTo(context, culture, value, destinationType);
      }

      protected String ConvertToString(Object value)
      {
         if (dictionary.ContainsKey(value))
            return dictionary[value];
         return value.ToString();
      }

      /// <summary>
      /// Matching is case-sensitive and accepts either the enum identifier or its localized text.
      /// Enum names without a dictionary entry are still parsed through Enum.IsDefined. Anything
      /// else returns defaultValue, which may be null.
      /// </summary>
      protected object ConvertFromString(String text)
      {
         foreach (var value in dictionary)
         {
            if (value.Key.ToString() == text || value.Value == text)
               return value.Key;
         }
         if (Enum.IsDefined(EnumType, text))
            return Enum.Parse(EnumType, text);
         return defaultValue;
      }
   }
}
