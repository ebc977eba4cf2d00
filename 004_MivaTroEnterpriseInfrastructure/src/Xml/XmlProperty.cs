/*
 * Binds one CLR property of ParentType to an XML element. The public constructor reads the
 * property's XML attributes, compiles its getter and any public setter into typed delegates, and
 * stores flags that steer later reads and writes. On read, ReadProperty picks the concrete XmlType
 * for the node, then either assigns a freshly read value or fills the current value in place. On
 * write, WriteValue skips nulls and ignored defaults, picks the element name, and adds a type name
 * when the runtime type differs from the declared one.
 */
namespace MivaTro.Enterprise.Infrastructure.Xml
{
    using System;
    using System.Reflection;
    using System.Reflection.Emit;
    using System.Xml;
    using Infrastructure.Extensions;
    using System.Collections.Generic;

    /// <summary>
    /// Generic over owner and property type so that the compiled accessors call the property
    /// without reflection on each use. XmlType closes this class over (declaring type, property
    /// type) and invokes the public four-argument constructor by reflection.
    /// </summary>
    public class XmlProperty<ParentType, PropertyType> : IXmlProperty
    {
        protected string name;

        protected bool isValueType;
        protected bool hasSetMethod;
        protected bool isCharacterData;
        /// <summary>
        /// When set, WriteValue always uses the declared XmlType and never emits a type name, even
        /// for a derived runtime value.
        /// </summary>
        protected bool ignoreType;
        protected bool ignoreDefault;
        protected PropertyType defaultValue;

        protected Type parentType;
        protected Type propertyType;
        protected XmlType xmlType;

        /// <summary>
        /// Read by XmlType.WriteObject: a constructor property is written only if this is true or
        /// the caller asks for constructor properties.
        /// </summary>
        protected bool alwaysWrite;
        protected bool isConstructorProperty;
        /// <summary>
        /// Forwarded to the writer. It is WriteConstructorProperties when a public setter exists
        /// and is replaced by WriteAsCharacterData for XmlCharacterData properties, so the latter
        /// wins when both apply.
        /// </summary>
        protected XmlWriteParameters writeParameters;

        protected XmlIgnoreDefaultAttribute ignoreDefaultAttribute;

        /// <summary>
        /// Built in the public constructor. setMethod stays null without a public setter, and
        /// SetValue is reached only when HasSetMethod is true.
        /// </summary>
        protected Func<ParentType, PropertyType> getMethod;
        protected Action<ParentType, PropertyType> setMethod;

        private static Dictionary<Type, OpCode> opCodeTypes = new Dictionary<Type, OpCode>
        {
            { typeof(sbyte), OpCodes.Ldind_I1 },
            { typeof(byte), OpCodes.Ldind_U1 },
            { typeof(char), OpCodes.Ldind_U2 },
            { typeof(short), OpCodes.Ldind_I2 },
            { typeof(ushort), OpCodes.Ldind_U2 },
            { typeof(int), OpCodes.Ldind_I4 },
            { typeof(uint), OpCodes.Ldind_U4 },
            { typeof(long), OpCodes.Ldind_I8 },
            { typeof(ulong), OpCodes.Ldind_I8 },
            { typeof(bool), OpCodes.Ldind_I1 },
            { typeof(double), OpCodes.Ldind_R8 },
            { typeof(float), OpCodes.Ldind_R4 }
        };

        /// <summary>
        /// Shared setup for derived classes and the public constructor; the declared type's XmlType
        /// is resolved here once and reused as the fallback for every read and write.
        /// </summary>
        protected XmlProperty(string name, bool alwaysWrite, bool isConstructorProperty)
        {
            this.name = name;

            this.xmlType = typeof(PropertyType).GetXmlType();

            parentType = typeof(ParentType);
            propertyType = typeof(PropertyType);
            isValueType = propertyType.IsValueType;

            this.alwaysWrite = alwaysWrite;
            this.isConstructorProperty = isConstructorProperty;
        }

        // Create an XML Property based upon the name, type and accessor (get/set) methods of a PropertyInfo object
        public XmlProperty(PropertyInfo property, string name, bool alwaysWrite, bool isConstructorProperty)
            : this(name, alwaysWrite, isConstructorProperty)
        {
            ignoreType = xmlType.IgnoreType || property.HasAttribute<XmlIgnoreTypeAttribute>();

            ignoreDefaultAttribute = property.GetAttribute<XmlIgnoreDefaultAttribute>();
            ignoreDefault = ignoreDefaultAttribute != null;
            if (ignoreDefault)
            {
                // Without an explicit value, the comparison default is default(PropertyType), e.g.
                // 0 for int. An explicit DefaultValue must be boxed as exactly PropertyType, since
                // an int 0 cannot be unboxed as long and the cast would throw during construction.
                if (ignoreDefaultAttribute.HasDefaultValue)
                {
                    defaultValue = (PropertyType)ignoreDefaultAttribute.DefaultValue;
                }
                else
                {
                    defaultValue = default(PropertyType);
                }
            }

            // GetGetMethod returns only a public getter, and the emit below calls it
            // unconditionally, so every mapped property needs one.
            MethodInfo getter = property.GetGetMethod();

            // Emits a delegate that calls the getter directly, so each read costs a delegate call
            // rather than a PropertyInfo.GetValue; the dynamic method is attached to the module
            // that defines XmlType.
            DynamicMethod getterMethod = new DynamicMethod("Get" + property.Name, typeof(PropertyType), new Type[] { typeof(ParentType) }, typeof(XmlType).Module);
            ILGenerator iLGenerator = getterMethod.GetILGenerator();
            // An instance method on a struct expects a managed pointer to the instance, so for a
            // value-type parent the argument's address is loaded instead of its value.
            if (this.parentType.IsValueType)
            {
                iLGenerator.Emit(OpCodes.Ldarga_S, 0);
            }
            else
            {
                iLGenerator.Emit(OpCodes.Ldarg_0);
            }
            iLGenerator.EmitCall(OpCodes.Call, getter, null);
            iLGenerator.Emit(OpCodes.Ret);
            getMethod = getterMethod.CreateDelegate(typeof(Func<ParentType, PropertyType>)) as Func<ParentType, PropertyType>;            


            MethodInfo setter = property.GetSetMethod();
            // Only a public setter counts; without one, ReadProperty fills the existing value in
            // place instead of assigning a new one.
            hasSetMethod = setter != null;

            if (hasSetMethod)
            {
                // If a set method exist, we need to also write these constructor propeties back to the element.
                // This is because the object is constructed once, then set after construction. If no set exist
                // then the constructor properties are not written back.
                writeParameters = XmlWriteParameters.WriteConstructorProperties;

                DynamicMethod setterMethod = new DynamicMethod("Set" + property.Name, null, new Type[] { typeof(ParentType), typeof(PropertyType) }, typeof(XmlType).Module);
                iLGenerator = setterMethod.GetILGenerator();
                if (this.parentType.IsValueType)
                {
                    iLGenerator.Emit(OpCodes.Ldarga_S, 0);
                }
                else
                {
                    iLGenerator.Emit(OpCodes.Ldarg_0);
                }
                iLGenerator.Emit(OpCodes.Ldarg_1);
                iLGenerator.EmitCall(OpCodes.Callvirt, setter, null);
                iLGenerator.Emit(OpCodes.Ret);
                setMethod = setterMethod.CreateDelegate(typeof(Action<ParentType, PropertyType>)) as Action<ParentType, PropertyType>;
            }

            isCharacterData = property.HasAttribute<XmlCharacterDataAttribute>();
            if (isCharacterData)
            {
                writeParameters = XmlWriteParameters.WriteAsCharacterData;
            }
        }

        public string Name
        {
            get { return name; }
        }

        public bool HasSetMethod
        {
            get { return hasSetMethod; }
        }

        public virtual XmlNodeType NodeType
        {
            get { return XmlNodeType.Element; }
        }

        public bool AlwaysWrite
        {
            get { return alwaysWrite; }
        }

        public bool IsConstructorProperty
        {
            get { return isConstructorProperty; }
        }

        public XmlType XmlType
        {
            get { return xmlType; }
        }

        Type IXmlProperty.PropertyType
        {
            get { return propertyType; }
        }

        /// <summary>
        /// Starts from name and lets a parent implementing IXmlPropertyNameConverter rename the
        /// element for each value; WriteValue compares the result with name to decide whether a
        /// type name is written.
        /// </summary>
        protected string GetPropertyName(object value, object parent)
        {
            string propertyName = name;

            IXmlPropertyNameConverter propertyNameConverter = parent as IXmlPropertyNameConverter;
            if (propertyNameConverter != null)
            {
                propertyName = propertyNameConverter.GetXmlPropertyName(propertyName, value);
            }

            return propertyName;
        }

        public object GetValue(object parent)
        {
            return getMethod(((ParentType)parent));
        }

        protected PropertyType GetValue(XmlTypeNode parentNode)
        {
            return getMethod(((ParentType)parentNode.Object));
        }

        protected void SetValue(XmlTypeNode parentNode, PropertyType value)
        {
            setMethod(((ParentType)parentNode.Object), value);
        }

        /// <summary>
        /// Priority order: a type returned by the parent's IXmlTypeNameConverter; then a node
        /// TypeName that differs from the declared name, mapped through XmlPropertyNameMigrator and
        /// loaded with Type.GetType; otherwise the declared type's XmlType.
        /// </summary>
        protected XmlType GetPropertyXmlType(XmlTypeNode parentNode, XmlTypeNode propertyNode)
        {
            IXmlTypeNameConverter typeNameConverter = parentNode.Object as IXmlTypeNameConverter;
            if (typeNameConverter != null)
            {
                Type type = typeNameConverter.ConvertToType(propertyNode);
                if (type != null)
                {
                    return type.GetXmlType();
                }
            }

            if (propertyNode.TypeName != null && propertyNode.TypeName != xmlType.TypeName)
            {
                Type type = Type.GetType(XmlPropertyNameMigrator.MigrateType(propertyNode.TypeName));
                // A named type that is neither the property type nor derived from it is rejected;
                // ReadProperty catches the exception and reports false.
                if (type != null && !propertyType.IsAssignableFrom(type))
                {
                    throw new InvalidCastException("Type " + type.FullName + " is not assignable to " + propertyType.FullName);
                }
                return type.GetXmlType();
            }

            return xmlType;
        }

        /// <summary>
        /// Returns true when the node was applied. With a setter, a fresh value is read and
        /// assigned; without one, the current value (such as a get-only collection) is filled, and
        /// a null current value gives false. Any exception, including a failed cast of the read
        /// value, also gives false, which lets XmlType pass the node to IXmlInvalidPropertyReader.
        /// </summary>
        public virtual bool ReadProperty(XmlTypeNode parentNode, XmlTypeNode propertyNode)
        {
            try
            {
                XmlType xmlType = GetPropertyXmlType(parentNode, propertyNode);
                if (HasSetMethod)
                {
                    PropertyType value = (PropertyType)xmlType.ReadObject(propertyNode);
                    SetValue(parentNode, value);
                }
                else
                {
                    PropertyType value = GetValue(parentNode);
                    if (value != null)
                    {
                        xmlType.ReadProperties(propertyNode, value);
                    }
                    else
                    {
                        return false;                        
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public virtual void WriteProperty(XmlTypeWriter writer, object parent)
        {
            PropertyType value = getMethod((ParentType)parent);
            WriteValue(writer, value, parent);
        }

        protected virtual void WriteValue(XmlTypeWriter writer, object value, object parent)
        {
            // Property types that are not value types can be null
            if (!isValueType && value == null)
            {
                return;
            }

            // value arrives boxed, so Equals compares by value: an [XmlIgnoreDefault] int property
            // holding 0 writes nothing.
            if (ignoreDefault && value.Equals(defaultValue))
            {
                return;
            }

            string propertyName = GetPropertyName(value, parent);

            Type valueType = propertyType;
            XmlType valueXmlType = xmlType;
            string typeName = "";

            // Basic types and ignore-type properties keep the declared XmlType and an empty type
            // name. Otherwise a value whose runtime class differs from the declared type, e.g. a
            // derived class in a base-typed property, is written with its own XmlType so its extra
            // properties appear.
            if (!xmlType.IsBasicType && !ignoreType)
            {
                valueType = value.GetType();
                if (valueType != propertyType)
                {
                    valueXmlType = valueType.GetXmlType();

                    // A type name is recorded only when the element kept its plain name. A parent
                    // implementing IXmlTypeNameConverter supplies it; otherwise the runtime
                    // XmlType's TypeName is used. GetPropertyXmlType reverses this mapping on
                    // read.
                    if (propertyName == name)
                    {
                        IXmlTypeNameConverter typeNameConverter = parent as IXmlTypeNameConverter;
                        if (typeNameConverter != null)
                        {
                            typeName = typeNameConverter.ConvertToTypeName(valueType);
                        }
                        else
                        {
                            typeName = valueXmlType.TypeName;
                        }
                    }
                }
            }

            writer.WriteObject(propertyName, value, valueXmlType, typeName, writeParameters);
        }

        public override string ToString()
        {
            return propertyType.Name + ": " + name;
        }
    }
}
