namespace MivaTro.Enterprise.Infrastructure.Xml
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Xml;
    using MivaTro.Enterprise.Infrastructure.Xml.CustomXmlTypes;

    public static class XmlExtensions
    {
        private static readonly Dictionary<Type, XmlType> xmlTypes = new Dictionary<Type, XmlType>();
        private static readonly List<XmlType> customXmlTypes = new List<XmlType>();

        static XmlExtensions()
        {
            // Registered one by one: XmlPointType and the like look up the int and float types
            // while they are built.
            Register(new XmlBoolType());
            Register(new XmlByteArrayType());
            Register(new XmlColorType());
            Register(new XmlDateTimeType());
            Register(new XmlDecimalType());
            Register(new XmlDoubleType());
            Register(new XmlEncodingType());
            Register(new XmlFontType());
            Register(new XmlFrameRateType());
            Register(new XmlGuidType());
            Register(new XmlImageType());
            Register(new XmlIntType());
            Register(new XmlLongType());
            Register(new XmlSingleType());
            Register(new XmlStringType());
            Register(new XmlTimeCodeType());
            Register(new XmlTimeSpanType());
            Register(new XmlVersionType());
            Register(new XmlPointType());
            Register(new XmlRectangleType());
            Register(new XmlSizeType());
            Register(new XmlSizeFType());
        }

        private static void Register(XmlType xmlType)
        {
            xmlTypes[xmlType.Type] = xmlType;
            customXmlTypes.Add(xmlType);
        }

        /// <summary>
        /// The name written in TypeName attributes: the full name and the assembly's simple name,
        /// which Type.GetType resolves.
        /// </summary>
        public static string GetTypeName(Type type)
        {
            return type.FullName + ", " + type.Assembly.GetName().Name;
        }

        /// <summary>
        /// Basic types are written as text.
        /// </summary>
        public static bool IsBasicType(Type type)
        {
            return type.IsPrimitive || type.IsEnum || type == typeof(string);
        }

        /// <summary>
        /// The XmlType of a type, made and initialized once. A type derived from a custom type
        /// (a Bitmap for Image) uses the custom type. The new type is stored before Initialize, so
        /// a type that refers to itself finds it.
        /// </summary>
        public static XmlType GetXmlType(this Type type)
        {
            lock (xmlTypes)
            {
                XmlType xmlType;
                if (xmlTypes.TryGetValue(type, out xmlType))
                {
                    return xmlType;
                }

                xmlType = customXmlTypes.FirstOrDefault(custom => custom.Type.IsAssignableFrom(type));
                if (xmlType != null)
                {
                    xmlTypes[type] = xmlType;
                    return xmlType;
                }

                xmlType = new XmlType(type);
                xmlTypes[type] = xmlType;
                xmlType.Initialize();
                return xmlType;
            }
        }

        public static PropertyInfo FindName(this List<PropertyInfo> properties, string name)
        {
            return properties.FirstOrDefault(property => property.Name == name);
        }

        #region Reading

        private static XmlReader CreateReader(Stream stream)
        {
            XmlReaderSettings settings = new XmlReaderSettings
            {
                IgnoreWhitespace = true,
                IgnoreComments = true,
                IgnoreProcessingInstructions = true,
                CloseInput = false,
            };

            XmlReader reader = XmlReader.Create(stream, settings);
            reader.MoveToContent();
            return reader;
        }

        private static object ReadObject(Stream stream, Type type)
        {
            using (XmlReader reader = CreateReader(stream))
            {
                return type.GetXmlType().ReadObject(reader);
            }
        }

        /// <summary>
        /// Reads an object of type T from the stream's root element. An empty stream gives null.
        /// </summary>
        public static T ReadObject<T>(this Stream stream)
        {
            if (stream.Length == 0)
            {
                return default(T);
            }

            return (T)ReadObject(stream, typeof(T));
        }

        /// <summary>
        /// Fills the object with the properties read from the file.
        /// </summary>
        public static void ReadObject(this object value, string path)
        {
            using (FileStream stream = File.OpenRead(path))
            using (XmlReader reader = CreateReader(stream))
            {
                value.GetType().GetXmlType().ReadProperties(reader, value);
            }
        }

        public static void ReadProperties(this XmlTypeNode node, object value)
        {
            value.GetType().GetXmlType().ReadProperties(node, value);
        }

        #endregion

        #region Writing

        private static XmlWriter CreateWriter(Stream stream, bool indent)
        {
            XmlWriterSettings settings = new XmlWriterSettings
            {
                Encoding = new UTF8Encoding(false),
                Indent = indent,
                CloseOutput = false,
            };

            return XmlWriter.Create(stream, settings);
        }

        private static void WriteObject(Stream stream, object value, string rootElementName, Type objectType, bool indent)
        {
            objectType = objectType ?? value.GetType();

            using (XmlWriter writer = CreateWriter(stream, indent))
            {
                new XmlTypeWriter(writer).WriteObject(rootElementName ?? XmlConvert.EncodeLocalName(objectType.Name), value, objectType);
            }
        }

        /// <summary>
        /// Writes the object as a document. The root element is named after the type unless a
        /// name is given; objectType chooses the XmlType (the value's own type by default).
        /// </summary>
        public static void WriteObject(this Stream stream, object value, string rootElementName = null, Type objectType = null)
        {
            WriteObject(stream, value, rootElementName, objectType, false);
        }

        /// <summary>
        /// Writes the object to the file, replacing it.
        /// </summary>
        public static void WriteObject(this object value, string path, string rootElementName = null, bool indent = false)
        {
            // The document is written to the file in one piece, so a reader that a file watcher
            // wakes never finds half of it.
            using (var stream = new MemoryStream())
            {
                WriteObject(stream, value, rootElementName, null, indent);
                File.WriteAllBytes(path, stream.ToArray());
            }
        }

        public static void WriteObject(this XmlWriter writer, object value)
        {
            writer.WriteObject(XmlConvert.EncodeLocalName(value.GetType().Name), value);
        }

        public static void WriteObject(this XmlWriter writer, string name, object value)
        {
            new XmlTypeWriter(writer).WriteObject(name, value);
        }

        #endregion

        /// <summary>
        /// A deep copy made by writing the object and reading it back as its runtime type.
        /// </summary>
        public static T CloneThroughXml<T>(this T value)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                WriteObject(stream, value, null, null, false);
                stream.Position = 0;
                return (T)ReadObject(stream, value.GetType());
            }
        }

        /// <summary>
        /// Reads the source's written properties into the target, which keeps its own objects
        /// for properties that have no setter.
        /// </summary>
        public static void CopyPropertiesFrom(this object target, object source)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                WriteObject(stream, source, null, null, false);
                stream.Position = 0;

                using (XmlReader reader = CreateReader(stream))
                {
                    target.GetType().GetXmlType().ReadProperties(reader, target);
                }
            }
        }
    }
}
