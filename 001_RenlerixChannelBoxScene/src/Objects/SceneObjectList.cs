/*
 * Ordered list of scene objects belonging to a parent scene object, which it assigns as each
 * member's parent. Inserting through Add or Insert gives an unnamed object the first free numbered
 * default name across the whole scene. For XML, a static table maps concrete types to element
 * names. The writer emits each child under its mapped name, and the reader turns recognised
 * elements back into objects, attaches them without renaming, then loads their properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Renlerix.ChannelBox.Scene.Graphics;
using Renlerix.ChannelBox.Scene.Graphics.LyricSubObjects;
using Renlerix.ChannelBox.Scene.Scripts;
using Renlerix.ChannelBox.Scene.Video;
using Renlerix.ChannelBox.Scene.Data;
using Renlerix.ChannelBox.Scene.Hardware.Efx;
using MivaTro.Enterprise.Infrastructure.Objects;
using MivaTro.Enterprise.Infrastructure.Xml;

namespace Renlerix.ChannelBox.Scene.Objects
{
    public class SceneObjectList<T> : ListObject<T>, IXmlPropertyReader, IXmlPropertyWriter where T : ISceneObject
    {
        /// <summary>
        /// Owner assigned to every inserted or read object; Insert on an unnamed object needs it
        /// non-null to reach the Scene.
        /// </summary>
        protected ISceneObjectList parent = null;
        /// <summary>
        /// Each closed type of this generic class has its own table; the static constructor runs
        /// once per closed type and fills each table with the same entries.
        /// </summary>
        protected static Dictionary<Type, string> typeNameTable = null;

        public SceneObjectList(ISceneObjectList parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Builds a fresh depth-first list on each read, each object before its descendants: for A,
        /// G holding B and C, then D, it yields A, G, B, C, D.
        /// </summary>
        public IEnumerable<ISceneObject> ObjectsRecursive
        {
            get
            {
                List<ISceneObject> objects = new List<ISceneObject>();

                foreach (T o in this)
                {
                    objects.Add(o);

                    if (o is ISceneObjectList)
                    {
                        ISceneObjectList child = o as ISceneObjectList;

                        objects.AddRange(child.ObjectsRecursive);
                    }
                }

                return objects;
            }
        }

        /// <summary>
        /// Tries DefaultName plus 1, 2 and so on until no object in the whole scene has that name,
        /// so gaps are filled: with DefaultName "Clip" and only "Clip 2" taken, it picks "Clip 1".
        /// </summary>
        private void GenerateName(ISceneObject sceneObject)
        {
            int index = 0;

            string name = "";

            do
            {
                index++;

                name = sceneObject.DefaultName + " " + index;
            }
            while (parent.Scene.FindSceneObject(name) != null);

            sceneObject.Name = name;
        }

        public override void Add(T sceneObject)
        {
            // Routes through Insert so appended objects also get their parent and a name.
            Insert(Count, sceneObject);
        }

        public override void Insert(int index, T sceneObject)
        {
            sceneObject.Parent = parent;

            // Only a null name triggers generation; an empty string is kept as is.
            if (sceneObject.Name == null)
            {
                GenerateName(sceneObject);
            }
            
            base.Insert(index, sceneObject);
        }

        /// <summary>
        /// Only the "Item" placeholder is renamed, and only for an exact type in the table; a
        /// subclass or unlisted type stays "Item".
        /// </summary>
        protected string GetXmlPropertyName(string name, object value)
        {
            if (name != "Item") return name;

            Type type = value.GetType();

            if (typeNameTable.ContainsKey(type))
            {
                return typeNameTable[type];
            }

            return name;
        }

        #region IXmlPropertyReader implementation

        static SceneObjectList()
        {
            typeNameTable = new Dictionary<Type, string>();

            // Both template types share "Text", so the reader needs the Type child to choose
            // between them.
            typeNameTable[typeof(_2dTemplateObject)] = "Text";
            typeNameTable[typeof(_3dTemplateObject)] = "Text";
            typeNameTable[typeof(CrawlObject)] = "Crawl";
            typeNameTable[typeof(RollObject)] = "Roll";
            typeNameTable[typeof(ImageObject)] = "Image";
            typeNameTable[typeof(MovieObject)] = "Movie";
            typeNameTable[typeof(LyricObject)] = "Lyric";
            typeNameTable[typeof(Lyric2dTemplateSubObject)] = "Lyric2dTemplate";
            typeNameTable[typeof(Lyric3dTemplateSubObject)] = "Lyric3dTemplate";
            typeNameTable[typeof(LyricImageSubObject)] = "LyricImage";
            typeNameTable[typeof(LyricMovieSubObject)] = "LyricMovie";
            typeNameTable[typeof(LyricTextureSubObject)] = "LyricTexture";
            typeNameTable[typeof(GraphicsLayer)] = "GraphicsLayer";
            typeNameTable[typeof(EfxClipPlayer)] = "EfxClipPlayer";
            typeNameTable[typeof(VbScriptObject)] = "VBScript";
            typeNameTable[typeof(DataObject)] = "Data";
        }

        void IXmlPropertyReader.ReadProperties(XmlType xmlType, XmlTypeNode node)
        {
            foreach (XmlTypeNode child in node.ChildNodes)
            {
                // Element names that are not table values, including "Item", are skipped, so an
                // unlisted type written as "Item" does not come back on read.
                if (!typeNameTable.ContainsValue(child.Name)) continue;

                Type objectType = null;

                // A "Text" node without a "Type" child leaves objectType null, and CreateInstance then
                // throws. An unknown Type value skips the node.
                if (child.Name == "Text")
                {
                    XmlTypeNode typeNode = child.GetNode("Type");

                    if (typeNode != null)
                    {
                        switch (typeNode.Text)
                        {
                            case _2dTemplateObject.TypeName:
                                objectType = typeof(_2dTemplateObject);
                                break;
                            case _3dTemplateObject.TypeName:
                                objectType = typeof(_3dTemplateObject);
                                break;
                            default:
                                continue;
                        }
                    }
                }
                else
                {
                    // For non-Text names exactly one type maps to each value, so First finds it.
                    KeyValuePair<Type, string> item = typeNameTable.First(i => i.Value == child.Name);

                    objectType = item.Key;
                }

                // Needs a public parameterless constructor on the resolved type.
                T sceneObject = (T)Activator.CreateInstance(objectType);

                
                sceneObject.Parent = parent;
                // Adds through the base list, skipping Insert and name generation, since the name
                // comes from the XML; the object is parented and listed before its properties are
                // read.
                base.Add(sceneObject);

                XmlType objectXmlType = objectType.GetXmlType();

                objectXmlType.ReadProperties(child, sceneObject);
            }
        }

        #endregion

        #region IXmlPropertyWriter implementation

        void IXmlPropertyWriter.WriteProperties(XmlTypeWriter writer, IEnumerable<IXmlProperty> properties)
        {
            // Writes each child in list order under the element name chosen by GetXmlPropertyName,
            // which matches what ReadProperties recognises.
            foreach (T child in this)
            {
                string name = GetXmlPropertyName("Item", child);

                writer.WriteObject(name, child);
            }
        }

        #endregion
    }
}
