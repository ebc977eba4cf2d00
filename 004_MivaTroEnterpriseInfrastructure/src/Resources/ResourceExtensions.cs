/*
 * Resolves a ResourceManager for a type and builds localization and image helpers on it. The
 * manager comes from a ResourceTypeAttribute on the type, or else from the assembly's type whose
 * name ends in ".Properties.Resources", read through its static ResourceManager property. Results
 * are cached per assembly and per type in static dictionaries. Names, tooltips and enum converters
 * come from resource strings, and images come from resource objects whose keys carry a "_size"
 * suffix. The size is scaled by a screen DPI factor that the static constructor measures once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Linq;
using MivaTro.Enterprise.Infrastructure.Drawing;
using MivaTro.Enterprise.Infrastructure.Extensions;
using MivaTro.Enterprise.Infrastructure.UserInterface.Attributes;

namespace MivaTro.Enterprise.Infrastructure.Resources
{
   public static class ResourceExtensions
   {
      /// <summary>
      /// A null result is cached as well, so assemblies without a Resources class are searched only
      /// once.
      /// </summary>
      private static Dictionary<Assembly, Type> assemblyResources = new Dictionary<Assembly, Type>();
      private static Dictionary<Type, ResourceManager> resourceManagers = new Dictionary<Type, ResourceManager>();
      private static Dictionary<Type, TypeConverter> typeConverters = new Dictionary<Type, TypeConverter>();

      static ResourceExtensions()
      {
         using (Graphics graphics= Graphics.FromHwnd(IntPtr.Zero))
         {
            // Dpi is the average of horizontal and vertical DPI divided by 96 (192 = 2 × 96). For
            // example, (120 + 120) / 192 = 1.25, and 96 DPI gives 1.0.
            Dpi = (graphics.DpiX + graphics.DpiY) / 192.0f;           
         }
      }

      public static double Dpi { get; private set; }

      private static Type FindResourcesFromAssembly(Assembly assembly)
      {
         // Returns the first matching type, or null when the assembly has none.
         return assembly.GetTypes().FirstOrDefault(type => type.FullName.EndsWith(".Properties.Resources"));
      }

      private static Type GetResourcesFromAssembly(Assembly assembly)
      {
         if (!assemblyResources.ContainsKey(assembly))
            assemblyResources[assembly] = FindResourcesFromAssembly(assembly);
         return assemblyResources[assembly];
      }

      private static ResourceManager FindResourceManager(Type type)
      {
         var attribute = type.GetCustomAttributes(typeof (ResourceTypeAttribute), false).FirstOrDefault() as
            ResourceTypeAttribute;
         // The attribute takes priority over searching the assembly.
         if (attribute != null)
            return attribute.ResourceManager;
         // When the assembly has no Resources type, the null type makes the lookup below fail with
         // its general exception.
         return GetResourceManagerFromResources(GetResourcesFromAssembly(type.Assembly));
      }

      public static ResourceManager GetResourceManagerFromResources(this Type type)
      {
         try
         {
            // Non-public static is tried first, then public static, so either visibility of the
            // ResourceManager property is found.
            BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.GetProperty;
            PropertyInfo property = type.GetProperty("ResourceManager", flags);
            if (property == null)
            {
               flags = BindingFlags.Public | BindingFlags.Static | BindingFlags.GetProperty;
               property = type.GetProperty("ResourceManager", flags);
            }
            // GetGetMethod(true) also returns a non-public getter, which is invoked with no target
            // because it is static. Any failure, including a missing property, becomes the general
            // Exception below.
            return property.GetGetMethod(true).Invoke(null, null) as ResourceManager;
         }
         catch
         {
            throw new Exception("Could not get resource manager from Resources class.");
         }
      }

      public static ResourceManager GetResourceManager(this Type type)
      {
         // Every helper in this class and ResourceEnumConverter goes through this cache, so each
         // type resolves its manager only once.
         if (!resourceManagers.ContainsKey(type))
            resourceManagers[type] = FindResourceManager(type);
         return resourceManagers[type];
      }

      public static String GetResourceName(this PropertyInfo property)
      {
         Type declaringType = property.DeclaringType;
         String text = "";
         ResourceNameAttribute nameAttribute = property.GetAttribute<ResourceNameAttribute>();
         if (nameAttribute != null)
            text = nameAttribute.Name;
         else
         {
            // The default key is the property name plus "Text", e.g. "WidthText", prefixed with
            // the declaring type's name when UseEnumClassName is set. GetString without a culture
            // uses the current UI culture.
            text = property.Name + "Text";
            ResourceEnumOptionsAttribute enumOptionsAttribute = property.GetAttribute<ResourceEnumOptionsAttribute>();
            if (enumOptionsAttribute != null && enumOptionsAttribute.UseEnumClassName)
               text = declaringType.Name + text;
         }      
         String result = declaringType.GetResourceManager().GetString(text);
         // A missing resource falls back to the plain property name, so the result is never null.
         if (result == null)
            result = property.Name;
         return result;
      }

      public static string GetResourceToolTip(this PropertyInfo property)
      {
         Type declaringType = property.DeclaringType;
         String text = "";
         ToolTipResourceNameAttribute nameAttribute = property.GetAttribute<ToolTipResourceNameAttribute>();
         if (nameAttribute != null)
            text = nameAttribute.Name;
         else
         {
            text = property.Name + "ToolTip";
         }
         // A missing tooltip becomes an empty string rather than null.
         return declaringType.GetResourceManager().GetString(text) ?? string.Empty;
      }

      public static String GetResourceName(this Type type)
      {
         ResourceNameAttribute nameAttribute = type.GetAttribute<ResourceNameAttribute>();
         // Without the attribute, the type name is returned. With it, a missing resource key
         // returns null.
         if (nameAttribute == null)
            return type.Name;
         return type.GetResourceManager().GetString(nameAttribute.Name);
      }

      public static String GetResourceName(this Object value)
      {
         return value.GetType().GetResourceName();
      }

      public static TypeConverter GetTypeConverter(this Type type)
      {
         // Enum types get a ResourceEnumConverter, so its dictionary is built once per enum type.
         // Other types get the standard TypeDescriptor converter.
         if (!typeConverters.ContainsKey(type))
         {
            if (type.IsEnum)
               typeConverters[type] = new ResourceEnumConverter(type);
            else
               typeConverters[type] = TypeDescriptor.GetConverter(type);
         }
         return typeConverters[type];
      }

      public static TypeConverter GetTypeConverter(this Object value)
      {
         return value.GetType().GetTypeConverter();
      }

      public static String GetName(this Enum value)
      {
         // TypeConverter.ConvertToString routes to ConvertTo with a string destination, which for
         // enums reads the localized dictionary.
         return value.GetTypeConverter().ConvertToString(value);
      }

      public static Image GetImage(this Enum value)
      {
         // Only the 16-pixel image key is used here; no size suffix is added.
         ResourceImageNameAttribute nameAttribute = value.GetAttribute<ResourceImageNameAttribute>();
         if (nameAttribute == null)
            return null;
         return value.GetType().GetResourceManager().GetObject(nameAttribute.ImageName) as Image;
      }

      public static Image GetImage(this Object value)
      {
         // value.GetType() is a Type, so this binds to the Type overload and uses size 16.
         return GetImage(value.GetType());
      }

      public static Image GetImage(this Object value, int size)
      {
         return value.GetType().GetImage(size);
      }

      public static Image GetImage(this Type type)
      {
         return GetImage(type, 16);
      }

      public static Image GetImage(this Type type, int size)
      {
         ResourceImageNameAttribute nameAttribute = type.GetAttribute<ResourceImageNameAttribute>();
         if (nameAttribute == null)
            return null;
         String name = nameAttribute.ImageName;
         // Size 16 uses the bare name; for example, "Save" at size 32 becomes "Save_32".
         if (size != 16)
            name = name + "_" + size;
         return type.GetResourceManager().GetObject(name) as Image;
      }

      public static Image GetImage(this Object value, String name, int size)
      {
         var manager = value.GetType().GetResourceManager();
         // The first try is the DPI-scaled size, e.g. size 16 at Dpi 1.25 asks for "name_20".
         // Next, exactly 1.25 tries 1.5 scale ("name_24"), and Dpi of 1.5 or more tries double
         // ("name_32"). At Dpi 1.0 the first try is the size itself.
         var image = manager.GetImage(name, (int)(size * Dpi));
         if (image == null && Dpi == 1.25)
            image = manager.GetImage(name, (int)(size * 1.5));
         if (image == null && Dpi >= 1.5)
            image = manager.GetImage(name, size * 2);
         if (image == null)
         {
            // As a last resort, the base-size image is scaled to a height of size × Dpi pixels.
            image = manager.GetImage(name, size);
            if (image != null)
            {
               var realSize = (int)(size*Dpi);
               return image.GetThumbnailFixedHeight(realSize);
            }
         }
         return image;
      }

      /// <summary>
      /// Any exception from GetObject, or an object that is not an Image, yields null, so callers
      /// can step through fallback sizes.
      /// </summary>
      private static Image GetImage(this ResourceManager resources, String name, int size)
      {
         if (size != 16)
            name = name + "_" + size;
         try
         { 
            return resources.GetObject(name) as Image;
         }
         catch
         {
            return null;
         }
      }
   }
}
