/*
 * Maps each lyric sub-object type to a short XML element name for serialisation. When writing, an
 * entry named "Item" is renamed after its concrete type, for example a LyricImageSubObject becomes
 * "LyricImage". When reading, SetXmlPropertyName turns a known short name back into "Item" and
 * records the full XML type name, so the right class can be created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MivaTro.Enterprise.Infrastructure.Objects;
using Renlerix.ChannelBox.Scene.Objects;
using MivaTro.Enterprise.Infrastructure.Xml;

namespace Renlerix.ChannelBox.Scene.Graphics.LyricSubObjects
{
    /// <summary>
    ///  Implements a list of LyricSubObjectBase objects, derived from ListObject.
    ///  </summary>
    public class LyricSubObjectList : ListObject<LyricSubObjectBase>, IXmlPropertyNameConverter
    {
        #region Methods

        protected LyricObject parent;

        public LyricSubObjectList(LyricObject parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Runs once before first use, so the table is filled before any name conversion.
        /// </summary>
        static LyricSubObjectList()
        {
            typeNameTable = new Dictionary<Type, string>();
            typeNameTable[typeof(Lyric2dTemplateSubObject)] = "Lyric2dTemplate";
            typeNameTable[typeof(Lyric3dTemplateSubObject)] = "Lyric3dTemplate";
            typeNameTable[typeof(LyricImageSubObject)] = "LyricImage";
            typeNameTable[typeof(LyricMovieSubObject)] = "LyricMovie";
            typeNameTable[typeof(LyricTextureSubObject)] = "LyricTexture";
        }

        protected static Dictionary<Type, string> typeNameTable;

        string IXmlPropertyNameConverter.GetXmlPropertyName(string name, object value)
        {
            if (name != "Item")
                return name;

            // Matching uses the exact runtime type, so a subclass of a listed type is not found
            // and stays "Item".
            Type type = value.GetType();
            if (typeNameTable.ContainsKey(type))
                return typeNameTable[type];

            return name;
        }

        void IXmlPropertyNameConverter.SetXmlPropertyName(XmlTypeNode child)
        {
            if (typeNameTable.ContainsValue(child.Name))
            {
                // Values are unique, so exactly one entry matches after ContainsValue succeeds.
                // Unknown names leave the child node untouched.
                KeyValuePair<Type, string> entry = typeNameTable.First(item => item.Value == child.Name);
                child.TypeName = entry.Key.GetXmlType().TypeName;
                child.Name = "Item";
            }
        }

        #endregion
    }
}
