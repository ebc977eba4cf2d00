/*
 * Holds the reflected XML mapping for one CLR type and performs reading and writing for it.
 * Initialize must run before any read or write, because it chooses the constructor and fills the
 * property dictionary that every other method uses. Reading turns an XmlReader element into an
 * XmlTypeNode tree, constructs the object from the constructor-argument nodes, then dispatches
 * each child node by name to its IXmlProperty. Writing lets each IXmlProperty write itself, unless
 * the value handles writing itself or is a basic type written as text.
 */
namespace MivaTro.Enterprise.Infrastructure.Xml
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Xml;
    using System.Xml.Serialization;
    using Infrastructure.Extensions;
    using System.Reflection.Emit;

    public class XmlType
    {
        protected Type type;
        protected string typeName;
        protected bool isBasicType;
        protected bool ignoreType;
        protected bool hasTypeProperty;

        /// <summary>
        /// Chosen by Initialize; ConstructObject fills constructorParameters in this order from the
        /// matching child nodes.
        /// </summary>
        protected ConstructorInfo constructor;
        protected ParameterInfo[] constructorParameters;

        /// <summary>
        /// Keyed by XML name; entries are added in Initialize's order: constructor properties
        /// first, then attribute/first, ordinary, last, and finally the list property.
        /// </summary>
        protected Dictionary<string, IXmlProperty> properties;
        protected List<IXmlProperty> elementProperties;
        protected List<IXmlProperty> attributeProperties;
        /// <summary>
        /// Set when a mapped property reports NodeType Text; CheckForTextNode uses it to route an
        /// element's own text.
        /// </summary>
        protected IXmlProperty xmlTextProperty;
        /// <summary>
        /// Non-null only for arrays and list types; it triggers the extra list property in
        /// Initialize.
        /// </summary>
        protected Type elementType;

        public XmlType(Type type)
        {
            this.type = type;
            typeName = XmlExtensions.GetTypeName(type);
            isBasicType = XmlExtensions.IsBasicType(type);
            ignoreType = TypeExtensions.AttributeExists<XmlIgnoreTypeAttribute>(type);

            properties = new Dictionary<string, IXmlProperty>();
            elementProperties = new List<IXmlProperty>();
            attributeProperties = new List<IXmlProperty>();
        }

        public Type Type
        {
            get { return type; }
        }

        public string TypeName
        {
            get { return typeName; }
        }

        public bool IsBasicType
        {
            get { return isBasicType; }
        }

        public virtual bool IgnoreType
        {
            get { return ignoreType; }
        }

        public IEnumerable<IXmlProperty> Properties
        {
            get { return properties.Values; }
        }

        /// <summary>
        /// Arrays use their element type. Otherwise, the first interface whose name starts with
        /// IList`1 (the type itself counts if it is an interface) supplies its generic argument, so
        /// List&lt;string&gt; gives string. A non-generic IList gives object, and anything else
        /// leaves elementType null.
        /// </summary>
        protected virtual void CheckElementType()
        {
            if (type.HasElementType)
            {
                elementType = type.GetElementType();

            }
            else
            {
                List<Type> interfaces = type.GetInterfaces().ToList();
                if (type.IsInterface)
                {
                    interfaces.Add(type);
                }

                string listName = typeof(IList<>).Name;
                Type listType = interfaces.FirstOrDefault(t => t.Name.StartsWith(listName));
                if (listType != null)
                {
                    Type[] genericArguments = listType.GetGenericArguments();
                    elementType = genericArguments.First();
                }
                else if (typeof(IList).IsAssignableFrom(type))
                {
                    elementType = typeof(object);
                }
            }

        }

        /// <summary>
        /// List&lt;T&gt;.Capacity is excluded because it has a setter but is not content, and
        /// static accessors are excluded. Otherwise a property is mapped when it has a public
        /// setter or an XmlElement or XmlAttribute mark, and XmlIgnore overrides all of these.
        /// </summary>
        protected virtual bool ShouldWriteProperty(PropertyInfo property)
        {
            if (property.Name == "Capacity" && property.DeclaringType.Name.StartsWith(typeof(List<>).Name))
            {
                return false;
            }

            MethodInfo getter = property.GetGetMethod();
            MethodInfo setter = property.GetSetMethod();

            if ((getter != null && getter.IsStatic) || (setter != null && setter.IsStatic))
            {
                return false;
            }

            return ((setter != null ||
                    property.HasAttribute<XmlElementAttribute>() ||
                    property.HasAttribute<XmlAttributeAttribute>())
                    && !property.HasAttribute<XmlIgnoreAttribute>());
        }

        /// <summary>
        /// Chooses the IXmlProperty kind from the attributes (XmlAttribute, XmlText, or plain
        /// element) and lets a non-empty element or attribute name replace the CLR name.
        /// </summary>
        protected void AddXmlProperty(PropertyInfo property, bool alwaysWrite, bool isConstrutorProperty)
        {
            string propertyName = property.Name;

            if (property.Name == "TypeName")
            {
                hasTypeProperty = true;
            }

            Type xmlPropertyType = null;
            Type[] genericParameters = new Type[]
                { 
                    type, 
                    property.PropertyType
                };

            XmlElementAttribute elementAttribute = property.GetAttribute<XmlElementAttribute>();
            if (elementAttribute != null && elementAttribute.ElementName != "")
            {
                propertyName = elementAttribute.ElementName;
            }

            XmlAttributeAttribute attributeAttribute = property.GetAttribute<XmlAttributeAttribute>();
            if (attributeAttribute != null)
            {
                    xmlPropertyType = typeof(XmlAttributeProperty<,>).MakeGenericType(genericParameters);
                    if (attributeAttribute.AttributeName != "")
                    {
                        propertyName = attributeAttribute.AttributeName;
                    }
            }
            else if (property.HasAttribute<XmlTextAttribute>())
            {
                xmlPropertyType = typeof(XmlTextProperty<,>).MakeGenericType(genericParameters);
            }
            else
            {
                xmlPropertyType = typeof(XmlProperty<,>).MakeGenericType(genericParameters);
            }
                       
            // Relies on each property kind exposing a public (PropertyInfo, string, bool, bool)
            // constructor.
            IXmlProperty xmlProperty = xmlPropertyType.GetConstructor(new Type[] { typeof(PropertyInfo), typeof(string), typeof(bool), typeof(bool) })
                    .Invoke(new object[] { property, propertyName, alwaysWrite, isConstrutorProperty })
                as IXmlProperty;

            // Storing by name means a later property with the same XML name replaces an earlier
            // one.
            properties[propertyName] = xmlProperty;

            if (xmlProperty.NodeType == XmlNodeType.Text)
            {
                xmlTextProperty = xmlProperty;
            }
        }

        /// <summary>
        /// The list property is built through its parameterless constructor and keyed by whatever
        /// Name it reports.
        /// </summary>
        private void AddXmlListProperty()
        {
            IXmlProperty xmlProperty = typeof(XmlListProperty<,>)
                .MakeGenericType(new Type[] { type, elementType }).GetConstructor(new Type[] { })
                .Invoke(new object[] { }) as IXmlProperty;

            properties[xmlProperty.Name] = xmlProperty;
        }

        /// <summary>
        /// Attributes become child nodes, except TypeName, which is stored on the node. Text or
        /// CDATA directly after the start tag becomes Text, and child elements recurse. A call with
        /// a null parent yields an XmlTypeRootNode, which parameter lookups climb to.
        /// </summary>
        private XmlTypeNode GetXmlTypeNode(XmlReader reader, XmlTypeNode parent)
        {
            XmlTypeNode node;

            if (parent == null)
            {
                node = new XmlTypeRootNode();
            }
            else
            {
                node = new XmlTypeNode(parent);
            }

            node.Name = reader.Name;

            // Captured before MoveToAttribute, because once the reader sits on an attribute,
            // IsEmptyElement no longer describes the element.
            bool isEmptyElement = reader.IsEmptyElement;
            for (int i = 0; i < reader.AttributeCount; i++)
            {
                reader.MoveToAttribute(i);

                if (reader.Name == "TypeName")
                {
                    node.TypeName = reader.Value;
                    continue;
                }

                XmlTypeNode attributeNode = new XmlTypeNode(node)
                {
                    Name = reader.Name,
                    Text = reader.Value,
                };

                node.AddNode(attributeNode);
            }
            // Moves off the attributes and past the start tag, leaving the reader on the element's
            // first content node.
            reader.ReadStartElement();

            if (!isEmptyElement)
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Text:
                    case XmlNodeType.CDATA:
                        node.Text = reader.ReadString();
                        break;
                }

                while (reader.NodeType == XmlNodeType.Element)
                {
                    XmlTypeNode element = GetXmlTypeNode(reader, node);
                    node.AddNode(element);
                }

                // The end tag is consumed only when it closes this element's name, which leaves
                // the reader positioned for the caller's sibling loop.
                if (reader.NodeType == XmlNodeType.EndElement && reader.Name == node.Name)
                {
                    reader.ReadEndElement();
                }
            }

            return node;
        }

        /// <summary>
        /// Enum text is parsed with Enum.Parse. Unparsable text falls back to the first value from
        /// Enum.GetValues (ordered by underlying value), so unknown text never throws. Non-enum
        /// types give null here.
        /// </summary>
        private object ConvertTextToType(string text)
        {
            object result;

            if (typeof(Enum).IsAssignableFrom(type))
            {
                try
                {
                    result = Enum.Parse(type, text);
                }
                catch
                {
                    result = Enum.GetValues(type).GetValue(0);
                }

            }
            else
            {
                return null;
            }


            return result;
        }

        /// <summary>
        /// Virtual so derived types control the text written by WriteObject, WriteAttribute and
        /// WriteText; a null value throws.
        /// </summary>
        public virtual string ConvertTypeToText(object value)
        {
            return value.ToString();
        }

        /// <summary>
        /// Each argument is read from the child named after the parameter with the parameter type's
        /// XmlType. GetNode matches case-insensitively, so parameter width finds element Width.
        /// </summary>
        private object ConstructObject(XmlTypeNode node)
        {
            object[] parameters = new object[constructorParameters.Length];
            for (int i = 0; i < constructorParameters.Length; i++)
            {
                ParameterInfo parameterInfo = constructorParameters[i];
                string name = String.IsNullOrEmpty(parameterInfo.Name) ? "Length" : parameterInfo.Name; // C# constructors can have no name, i.e: as in string(char, Int32); Mono gives ""
                XmlTypeNode child = node.GetNode(name);
                // One missing argument node means no object is built and null is returned, without
                // calling the constructor.
                if (child == null)
                {
                    return null;
                }
                XmlType propertyXmlType = parameterInfo.ParameterType.GetXmlType();
                parameters[i] = propertyXmlType.ReadObject(child);
            }

            return constructor.Invoke(parameters);
        }

        /// <summary>
        /// Must run once before use; it fills constructor, constructorParameters and the property
        /// dictionary.
        /// </summary>
        public virtual void Initialize()
        {
            CheckElementType();

            List<PropertyInfo> xmlProperties = new List<PropertyInfo>();
            List<PropertyInfo> nonPropertyList = new List<PropertyInfo>();
            List<PropertyInfo> attributeProperties = new List<PropertyInfo>();
            List<PropertyInfo> lastProperties = new List<PropertyInfo>();
            List<PropertyInfo> orderedCollection = new List<PropertyInfo>();

            Type declaringType = null;
            // Each declaring type's properties are inserted at the front in their listed order,
            // with typeIndex reset per declaring type. If GetProperties lists Derived.A, Derived.B
            // and then Base.C, A goes to 0 and B to 1, then C goes to 0, giving [C, A, B].
            int typeIndex = 0;
            // Retrieve all Xml readable or writeable properties and store them in xmlProperties.
            // Any properties that cannot be written xmlProperties out to XML will be stored in nonPropertyList
            foreach (PropertyInfo property in type.GetProperties())
            {
                if (property.DeclaringType != declaringType)
                {
                    typeIndex = 0;
                    declaringType = property.DeclaringType;
                }

                // Indexers are skipped entirely and cannot serve as constructor arguments either.
                if (property.GetIndexParameters().Length == 0)
                {
                    if (ShouldWriteProperty(property))
                    {
                        // XmlFirst properties share the attribute group, so both end up ahead of
                        // ordinary properties.
                        if (property.HasAttribute<XmlAttributeAttribute>() || property.HasAttribute<XmlFirstAttribute>())
                        {
                            attributeProperties.Add(property);
                        }
                        else if (property.HasAttribute<XmlLastAttribute>())
                        {
                            lastProperties.Add(property);
                        }
                        else
                        {
                            xmlProperties.Insert(typeIndex, property);
                            typeIndex++;
                        }
                    }
                    else
                    {
                        nonPropertyList.Add(property);
                    }
                }
            }

            // The attribute/first group is placed at the front in its own order; XmlLast
            // properties go to the end.
            typeIndex = 0;
            foreach (PropertyInfo first in attributeProperties)
            {
                xmlProperties.Insert(typeIndex, first);
                typeIndex++;
            }

            foreach (PropertyInfo last in lastProperties)
            {
                xmlProperties.Add(last);
            }

            ParameterInfo[] matchingParameters;
            // Constructing objects

            foreach (var constructorInfo in type.GetConstructors())
            {

                // Compare construction parameters and non-constructor parameters and make sure we can write them and read them
                matchingParameters = constructorInfo.GetParameters();
                // A constructor qualifies only if every parameter matches a property of exactly
                // the same type. A parameterless constructor matches trivially and is taken if
                // GetConstructors lists it first.
                bool matches = true;
                orderedCollection.Clear();
                foreach (ParameterInfo matchingParameter in matchingParameters)
                {

                    string name = String.IsNullOrEmpty(matchingParameter.Name) ? "Length" : matchingParameter.Name.CapitalizeFirstLetter(); // C# constructors can have no name, i.e: as in string(char, Int32); Mono gives ""
                    // Mapped properties are tried first, then unmapped ones such as get-only
                    // properties, which can still supply constructor arguments.
                    PropertyInfo constructorProperty = xmlProperties.FindName(name);
                    if (constructorProperty != null && constructorProperty.PropertyType == matchingParameter.ParameterType)
                    {
                        orderedCollection.Add(constructorProperty);
                    }
                    else
                    {
                        constructorProperty = nonPropertyList.FindName(name);
                        if (constructorProperty != null && constructorProperty.PropertyType == matchingParameter.ParameterType)
                        {
                            orderedCollection.Add(constructorProperty);
                        }
                        else
                        {
                            matches = false;
                            break;
                        }
                    }

                }

                if (matches)
                {
                    constructor = constructorInfo;
                    constructorParameters = matchingParameters;
                    foreach (var constructorProperty in orderedCollection)
                    {
                        // If this is a constructor propety, we need to also write these properties back to the element, so we specify true
                        // for alwaysWrite.

                        bool alwaysWrite = xmlProperties.Contains(constructorProperty);
                        bool isConstructorProperty = true;
                        AddXmlProperty(constructorProperty, alwaysWrite, isConstructorProperty);
                        // Removing the property keeps the loop below from adding it again as a
                        // non-constructor property.
                        if (alwaysWrite)
                        {
                            xmlProperties.Remove(constructorProperty);
                        }
                    }
                    // Only the first matching constructor is used; later ones are not examined.
                    break;
                }

            }

            // Everything not consumed as a constructor property is always written.
            foreach (PropertyInfo property in xmlProperties)
            {
                bool alwaysWrite = true;
                bool isConstructorProperty = false;
                AddXmlProperty(property, alwaysWrite, isConstructorProperty);
            }

            // Added last, so collection content follows the type's ordinary properties.
            if (elementType != null)
            {
                AddXmlListProperty();
            }
        }

        /// <summary>
        /// Copies the element's own text into a synthetic child named after the XmlText property,
        /// so the normal name-based dispatch in ReadProperties delivers it.
        /// </summary>
        private void CheckForTextNode(XmlTypeNode node)
        {
            if (xmlTextProperty != null)
            {
                XmlTypeNode textNode = new XmlTypeNode(node)
                {
                    Name = xmlTextProperty.Name,
                    Text = node.Text,
                };
                node.AddNode(textNode);
            }
        }

        /// <summary>
        /// Dictionary lookup is case-sensitive, unlike XmlTypeNode.GetNode.
        /// </summary>
        public IXmlProperty GetXmlProperty(string name)
        {
            IXmlProperty xmlProperty = null;

            if (properties.TryGetValue(name, out xmlProperty))
            {
                return xmlProperty;
            }

            return null;
        }

        /// <summary>
        /// The reader must be positioned on a start element, since GetXmlTypeNode calls
        /// ReadStartElement.
        /// </summary>
        public object ReadObject(XmlReader reader)
        {
            XmlTypeNode node = GetXmlTypeNode(reader, null);
            return ReadObject(node);
        }

        /// <summary>
        /// Basic types are converted from text only. Other types get the text node first, then
        /// construction, then property reads. Children used as constructor arguments also pass
        /// through ReadProperties, so a constructor property with a setter is assigned again from
        /// the same node.
        /// </summary>
        public virtual object ReadObject(XmlTypeNode node)
        {
            if (isBasicType)
            {
                return ConvertTextToType(node.Text);
            }

            CheckForTextNode(node);
            object value = ConstructObject(node);
            ReadProperties(node, value);
            return value;
        }

        public void ReadProperties(XmlReader reader, object value)
        {
            XmlTypeNode node = GetXmlTypeNode(reader, null);
            ReadProperties(node, value);
        }

        public void ReadProperties(XmlTypeNode node, object value)
        {
            // Setting Object clears a resizable list or dictionary, so existing items are replaced
            // rather than appended to.
            node.Object = value;

            // An IXmlPropertyReader takes over all child handling, and the default dispatch below
            // is skipped.
            IXmlPropertyReader propertyReader = value as IXmlPropertyReader;
            if (propertyReader != null)
            {
                propertyReader.ReadProperties(this, node);
                return;
            }

            // IXmlProperty that uses names ending with integers can be ordered alphabetically
            // This can lead to no-consistent orders. Use IXmlPropertyNameConverter to create index numbers
            IXmlPropertyNameConverter propertyNameConverter = value as IXmlPropertyNameConverter;
            if (propertyNameConverter != null)
            {
                foreach (XmlTypeNode child in node.ChildNodes)
                {
                    propertyNameConverter.SetXmlPropertyName(child);
                }
            }

            foreach (XmlTypeNode child in node.ChildNodes)
            {
                // Unknown names and failed reads are offered to IXmlInvalidPropertyReader when the
                // value implements it; otherwise they are dropped.
                bool isValid = ReadProperty(node, child);
                if (!isValid && value is IXmlInvalidPropertyReader)
                {
                    (value as IXmlInvalidPropertyReader).ReadInvalidProperty(this, node, child);
                }
            }
        }

        /// <summary>
        /// Returns false both for a name with no mapped property and for any exception the property
        /// throws.
        /// </summary>
        public bool ReadProperty(XmlTypeNode node, XmlTypeNode child)
        {
            IXmlProperty xmlProperty = GetXmlProperty(child.Name);

            if (xmlProperty != null)
            {
                try
                {
                    return xmlProperty.ReadProperty(node, child);
                }
                catch
                {
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// An IXmlPropertyWriter writes everything itself, basic types become plain text, and other
        /// types write each mapped property.
        /// </summary>
        public virtual void WriteObject(XmlTypeWriter writer, object value, XmlWriteParameters parameters)
        {
            IXmlPropertyWriter propertyWriter = value as IXmlPropertyWriter;
            if (propertyWriter != null)
            {
                propertyWriter.WriteProperties(writer, properties.Values);
                return;
            }

            if (isBasicType)
            {
                string text = ConvertTypeToText(value);
                writer.WriteString(text);
                return;
            }

            foreach (IXmlProperty xmlProperty in properties.Values)
            {
                // A property is skipped only when it is a constructor property, not AlwaysWrite,
                // and parameters is not WriteConstructorProperties. So a get-only constructor
                // argument is written only when the enclosing XmlProperty has a setter.
                if (xmlProperty.AlwaysWrite || !xmlProperty.IsConstructorProperty || parameters == XmlWriteParameters.WriteConstructorProperties)
                {
                    xmlProperty.WriteProperty(writer, value);
                }
            }
        }

        /// <summary>
        /// Attribute and text output go through ConvertTypeToText, so an override there changes all
        /// three write paths.
        /// </summary>
        public void WriteAttribute(XmlTypeWriter writer, string name, object value)
        {
            string text = ConvertTypeToText(value);
            writer.WriteAttribute(name, text);
        }

        public void WriteText(XmlTypeWriter writer, object value)
        {
            string text = ConvertTypeToText(value);
            writer.WriteString(text);
        }
    }
}
