/*
 * Holds the control panel objects of a scene object list and maps each concrete control type to a
 * short XML element name. On write, GetXmlPropertyName replaces the generic "Item" name with the
 * table name. On read, ReadProperties creates one instance per recognised child element, adds it
 * to the list and then fills in its properties. SetXmlPropertyName turns a short name back into
 * "Item" and records the full XML type name. Child elements whose name is not in the table are
 * skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renlerix.ChannelBox.Scene.Objects;
using MivaTro.Enterprise.Infrastructure.Objects;
using MivaTro.Enterprise.Infrastructure.Xml;

namespace Renlerix.ChannelBox.Scene.Controls
{
    public class ControlPanelObjectList : ListObject<IControlPanelObject>, IXmlPropertyNameConverter, IXmlPropertyReader
    {
        protected ISceneObjectList parent;

        public ControlPanelObjectList(ISceneObjectList parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// The static constructor fills the table before any instance or interface member can read
        /// it.
        /// </summary>
        static ControlPanelObjectList()
        {
            typeNameTable = new Dictionary<Type, string>();
            typeNameTable[typeof(ButtonObject)] = "Button";
            typeNameTable[typeof(TextBoxObject)] = "TextBox";
            typeNameTable[typeof(FilePickerObject)] = "FilePicker";
            typeNameTable[typeof(VbScriptControlObject)] = "VBScript";
        }

        public override void Add(IControlPanelObject item)
        {
            // Parent is assigned before the base list stores the item, so every item added through
            // this list, including those built by ReadProperties, points at the owning scene
            // object list.
            item.Parent = parent;
            base.Add(item);
        }

        protected static Dictionary<Type, string> typeNameTable;

        string IXmlPropertyNameConverter.GetXmlPropertyName(string name, object value)
        {
            if (name != "Item")
                return name;

            // GetType gives the exact runtime type, so a subclass of a listed type is not found
            // and keeps the name "Item".
            Type type = value.GetType();
            if (typeNameTable.ContainsKey(type))
                return typeNameTable[type];

            return name;
        }

        void IXmlPropertyNameConverter.SetXmlPropertyName(XmlTypeNode child)
        {
            if (typeNameTable.ContainsValue(child.Name))
            {
                // Table values are unique, so the value lookup finds exactly one entry once
                // ContainsValue has passed.
                KeyValuePair<Type, string> entry = typeNameTable.First(item => item.Value == child.Name);
                child.TypeName = entry.Key.GetXmlType().TypeName;
                child.Name = "Item";
            }
        }

        void IXmlPropertyReader.ReadProperties(XmlType type, XmlTypeNode node)
        {
            foreach (var child in node.ChildNodes)
            {
                if (typeNameTable.ContainsValue(child.Name))
                {
                    var entry = typeNameTable.First(item => item.Value == child.Name);
                    IControlPanelObject controller = Activator.CreateInstance(entry.Key) as IControlPanelObject;

                    // The control is added before its properties are read, so Parent is already
                    // set while they are filled in.
                    this.Add(controller);

                    XmlType controllerType = entry.Key.GetXmlType();
                    controllerType.ReadProperties(child, controller);
                }
            }
        }
    }
}
