/*
 * Intermediate tree built while reading XML. Each node holds an element's name, optional TypeName,
 * text, child nodes (attributes included) and the object being filled for it. Parent links let
 * parameter lookups climb to the XmlTypeRootNode. Assigning Object clears a resizable list or
 * dictionary, and Item with Index stores list elements either by position or by appending.
 */
namespace MivaTro.Enterprise.Infrastructure.Xml
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    public class XmlTypeNode
    {
        protected object _object;
        protected List<XmlTypeNode> childNodes;
        protected XmlTypeNode parent;

        /// <summary>
        /// Text starts as an empty string, so ToString and text conversion get "" rather than null
        /// for elements without text.
        /// </summary>
        public XmlTypeNode(XmlTypeNode parent)
        {
            this.parent = parent;
            childNodes = new List<XmlTypeNode>();
            Index = 0;
            Text = "";
        }

        [Localizable(false)]
        public string Name { get; set; }

        public XmlTypeNode Parent
        {
            get { return parent; }
        }

        public string Text  { get; set; }
        public string TypeName { get; set; }

        public IEnumerable<XmlTypeNode> ChildNodes
        {
            get { return childNodes; }
        }

        public object Object
        {
            get { return _object; }
            // Clearing happens only for lists and dictionaries that are not fixed size; an array
            // keeps its length and contents, which Item then overwrites by Index.
            set
            {
                _object = value;
                if (_object is IList)
                {
                    var list = _object as IList;
                    if (!list.IsFixedSize)
                    {
                        list.Clear();
                    }
                }
                
                if (_object is IDictionary)
                {
                    var dictionary = _object as IDictionary;
                    if (!dictionary.IsFixedSize)
                    {
                        dictionary.Clear();
                    }
                }
            }
        }

        public int Index { get; set; }

        protected IList List
        {
            get { return _object as IList; }
        }

        /// <summary>
        /// Requires Object to be an IList. A fixed-size list is read and written at Index; for a
        /// resizable list the getter returns null and the setter appends.
        /// </summary>
        public object Item
        {
            get
            {
                if (List.IsFixedSize)
                {
                    return List[Index];
                }
                return null;
            }
            set
            {
                if (List.IsFixedSize)
                {
                    List[Index] = value;
                    return;
                }

                List.Add(value);
            }
        }

        public void AddNode(XmlTypeNode child)
        {
            childNodes.Add(child);
        }

        public bool RemoveNode(string address)
        {
            XmlTypeNode node = FindNode(address);
            if (node != null)
            {
                childNodes.Remove(node);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the first child whose name matches ignoring case, e.g. width finds Width;
        /// ConstructObject relies on this.
        /// </summary>
        public XmlTypeNode GetNode([Localizable(false)] string name)
        {
            foreach (XmlTypeNode child in childNodes)
            {
                if (child.Name.ToLower() == name.ToLower())
                {
                    return child;
                }
            }

            return null;
        }

        /// <summary>
        /// Unlike GetNode, matching here is exact and case-sensitive, and every match is yielded
        /// lazily.
        /// </summary>
        public IEnumerable<XmlTypeNode> GetNodes([Localizable(false)] string name)
        {
            foreach (XmlTypeNode child in childNodes)
            {
                if (child.Name == name)
                {
                    yield return child;
                }
            }

            yield break;
        }

        /// <summary>
        /// Climbs parent links; returns null when the top of the tree is not an XmlTypeRootNode.
        /// </summary>
        public XmlTypeRootNode FindRoot()
        {
            if (this is XmlTypeRootNode)
            {
                return this as XmlTypeRootNode;
            }

            if (parent != null)
            {
                return parent.FindRoot();
            }

            return null;
        }

        /// <summary>
        /// The address is a slash-separated path of exact names: Size/Width finds child Size, then
        /// its child Width, taking the first match at each step. A leading slash is not treated as
        /// a separator, so /Size is matched as one name.
        /// </summary>
        public XmlTypeNode FindNode(string address)
        {
            int index = address.IndexOf('/');

            if (index > 0)
            {
                string childName = address.Substring(0, index);
                var child = childNodes.FirstOrDefault(node => node.Name == childName);
                if (child == null)
                {
                    return null;
                }

                address = address.Substring(index + 1);
                return child.FindNode(address);
            }

            return childNodes.FirstOrDefault(node => node.Name == address);
        }

        public virtual T GetParameter<T>(string name)
        {
            return GetParameter(name, default(T));            
        }

        /// <summary>
        /// Parameters live only on the root node; without a root, defaultValue is returned.
        /// </summary>
        public virtual T GetParameter<T>(string name, T defaultValue)
        {
            XmlTypeRootNode node = FindRoot();

            if (node != null)
            {
                return node.GetParameter(name, defaultValue);
            }

            return defaultValue;
        }

        /// <summary>
        /// Without a root node, the value is discarded.
        /// </summary>
        public virtual void SetParameter(string name, object value)
        {
            XmlTypeRootNode node = FindRoot();

            if (node != null)
            {
                node.SetParameter(name, value);
            }
        }

        public override string ToString()
        {
            if (Text != "")
            {
                return Name + ": " + Text;
            }
            return Name;
        }
    }
}
