/*
 * Rebuilds a list of nodes from XML by mapping each child's Type text to a node class through a
 * static table, then reading the child with that class's XML type. Children with no Type element,
 * with an unmapped type text, or that read into something other than a LyricNode are skipped
 * without error, so the list holds only recognised nodes.
 */
using System;
using System.Collections.Generic;
using MivaTro.Enterprise.Infrastructure.Objects;
using MivaTro.Enterprise.Infrastructure.Xml;

namespace Renlerix.Enterprise.Automation.Lyric.Devices.Nodes
{
    public class LyricNodeList : ListObject<LyricNode>, IXmlPropertyReader
    {
        /// <summary>
        /// Keys are matched exactly and case-sensitively. "Plugin Object" and "3D Object" both map
        /// to _3dObjectNode.
        /// </summary>
        private static readonly Dictionary<string, Type> typeNameTable;
        static LyricNodeList()
        {
            typeNameTable = new Dictionary<string, Type>();
            typeNameTable["Text Window"] = typeof(TextWindowNode);
            typeNameTable["3D Template"] = typeof(_3dTemplateNode);
            typeNameTable["2D Image"] = typeof(ImageNode);
            typeNameTable["Movie"] = typeof(MovieNode);
            typeNameTable["Plugin Object"] = typeof(_3dObjectNode);
            typeNameTable["3D Object"] = typeof(_3dObjectNode);
        }

        #region IXmlPropertyReader Members

        /// <summary>
        /// A repeated read replaces the contents rather than appending, because the list is cleared
        /// first. For example, a child whose Type is "Movie" is read as a MovieNode, while one
        /// whose Type is "movie" or "Title" is dropped.
        /// </summary>
        void IXmlPropertyReader.ReadProperties(XmlType type, XmlTypeNode node)
        {
            // Clear the existing collection
            base.Clear();

            // Iterate over all of the nodes
            foreach (XmlTypeNode child in node.ChildNodes)
            {
                // Get the type of node
                XmlTypeNode typeNode = child.GetNode("Type");
                if (typeNode != null)
                {
                    string typeValue = typeNode.Text;

                    // If the typeTable has an entry for the node, read the node
                    if (typeNameTable.ContainsKey(typeValue))
                    {
                        var typeFromTable = typeNameTable[typeValue];
                        var xmlTypeFromTable = typeFromTable.GetXmlType();
                        object value = xmlTypeFromTable.ReadObject(child);
                        
                        // If the node could be loaded, add the node
                        if (value is LyricNode)
                        {
                            base.Add((LyricNode)value);
                        }
                    }
                }
            }
        }

        #endregion
    }
}
