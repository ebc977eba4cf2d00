/*
 * Holds the managed devices and renames their XML elements. Each device is written under its
 * type's Description text instead of the generic Item name, and on reading that name is turned
 * back into Item with the matching type name. The table linking types to descriptions is built
 * once, from the device types passed to the constructor.
 */
namespace Renlerix.Enterprise.Automation.Devices
{
    using MivaTro.Enterprise.Infrastructure.Extensions;
    using MivaTro.Enterprise.Infrastructure.Objects;
    using MivaTro.Enterprise.Infrastructure.Xml;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    public class DeviceList : ListObject<Device>, IXmlPropertyNameConverter
    {
        #region Fields

        private readonly Dictionary<Type, string> typeNameTable;

        #endregion

        #region Constructors

        /// <summary>
        /// Each type must carry a DescriptionAttribute; a repeated type simply overwrites its
        /// earlier entry.
        /// </summary>
        public DeviceList(IEnumerable<Type> deviceTypes)
        {
            this.typeNameTable = new Dictionary<Type, string>();
            foreach (var type in deviceTypes)
            {
                var attribute = type.GetAttribute<DescriptionAttribute>();
                this.typeNameTable[type] = attribute.Description;
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Only list entries named Item are renamed; a GenericDevice, for example, is written as
        /// Generic. Types missing from the table keep the name Item.
        /// </summary>
        string IXmlPropertyNameConverter.GetXmlPropertyName(string name, object value)
        {
            if (name != "Item")
            {
                return name;
            }

            var type = value.GetType();
            if (!this.typeNameTable.ContainsKey(type))
            {
                return name;
            }

            return this.typeNameTable[type];
        }

        /// <summary>
        /// Reverses GetXmlPropertyName: a node named Generic gets GenericDevice's XML type name and
        /// is renamed Item, while unknown names are left alone. If two types share a description,
        /// the first table entry wins.
        /// </summary>
        void IXmlPropertyNameConverter.SetXmlPropertyName(XmlTypeNode child)
        {
            if (!this.typeNameTable.ContainsValue(child.Name))
            {
                return;
            }

            var pair = this.typeNameTable.First(item => item.Value == child.Name);
            var xmlType = pair.Key.GetXmlType();
            child.TypeName = xmlType.TypeName;
            child.Name = "Item";
        }

        #endregion
    }
}
