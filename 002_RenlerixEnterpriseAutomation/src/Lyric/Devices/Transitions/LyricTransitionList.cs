using MivaTro.Enterprise.Infrastructure.Objects;
using MivaTro.Enterprise.Infrastructure.Xml;

namespace Renlerix.Enterprise.Automation.Lyric.Devices.Transitions
{
    /// <summary>
    /// Defines a collection of Lyric Transitions that can be serialized and deserialized from XML.
    /// </summary>
    public class LyricTransitionList : ListObject<LyricTransition>, IXmlPropertyNameConverter
    {
        #region IXmlPropertyNameConverter Members

        // Convert the property name used to an XML serializable node name for the XML converter.
        // List items named "Item" are written as "Transition" nodes.
        string IXmlPropertyNameConverter.GetXmlPropertyName(string name, object value)
        {
            // If the property name is Item, convert it to Transition.
            if (name == "Item") return "Transition";

            // Otherwise, simply return the name.
            return name;
        }

        // Convert the XML serializable node name to a node name for the list object.
        // "Transition" nodes are read back as "Item", except the transition named "Default", whose node name is not modified.
        void IXmlPropertyNameConverter.SetXmlPropertyName(XmlTypeNode child)
        {
            // If the property name is Transition.
            if (child.Name == "Transition")
            {
                // Attempt to get the transition name.
                XmlTypeNode name = child.GetNode("Name");

                // If the transition being loaded is the default transition, don't change the name to Item.
                if (name != null && name.Text == "Default") return;

                // Set the name of the element to Item.
                child.Name = "Item";
            }
        }

        #endregion
    }
}
