using System;
using System.ComponentModel;
using System.Xml;

namespace MivaTro.Enterprise.Infrastructure.Xml
{
	/// <summary>
	/// Describes a single property of a type that may be serialized as part of XmlType.
	/// 
	/// Individual simple properties of individual types can either be Attributes or Elements in the
	/// resultant serialized document.
	///
	/// Connections by contrast, are always Elements in the resultant serialized document, and are
	/// special in the sense that they must be contained within a parent with the <b>plural</b> name
	/// of the element name. (<i>ex. Connections</i>)
	///
	/// NOTE: XmlTypeVisitor can actually be employed by adding the types to serialize to its internal
	/// list of types.	This will enable serialization of the individual types.  However, neither
	/// the XmlTypeVisitor nor the code it uses for serialization and deserialization are capable of
	/// having a single type mixed attribute and element properties in the serialized document.  This
	/// is a limitation for the time being, but is currently acceptable behaviour for all instances.
	///
	/// Because this capability is used primarily for our own Media and Node dll's and the code that
	/// parses and serializes them, we chose a short-cut where the code can parse the nodes as either
	/// Attribute or Element based nodes.  But the serialization (writer) process will always serialize
	/// based on the XmlPropertyType.Element or XmlPropertyType.CDataElement.
	/// </summary>
	public interface IXmlProperty
	{
		/// <summary>
		/// The name corresponds locally to the type property name, also corresponds
		/// to the xml element/attribute names
		/// </summary>
		[Localizable(false)]
		string Name { get; }

		/// <summary>
		/// Signifies that the property has a set method and can be set
		/// </summary>
		bool HasSetMethod { get; }

		/// <summary>
		/// If <c>True</c>, this property represents a constructor property.
		/// </summary>
		bool IsConstructorProperty { get; }

		/// <summary>
		/// An internal value that forces this property to always be written out,
		/// even if the value is the default.
		/// </summary>
		bool AlwaysWrite { get; }

		/// <summary>
		/// What type of node this property was parsed from (element or attribute)
		/// </summary>
		XmlNodeType NodeType { get; }

		/// <summary>
		/// NodeType records how the value was read, but writing does not follow it, so a value read
		/// from an attribute may be written back as an element. Constructor properties are left out
		/// on write unless XmlWriteParameters.WriteConstructorProperties is passed. AlwaysWrite
		/// makes the property appear even when it holds its default value. GetValue needs an
		/// instance of the declaring type as parent.
		/// </summary>
		XmlType XmlType { get; }

		/// <summary>
		/// The type of this property
		/// </summary>
		Type PropertyType { get; }

		/// <summary>
		/// Given the parent object, unbox the property value from the parent.
		/// </summary>
		/// <param name="parent">Must be an instance of the type that specified this XmlPropertyT</param>
		/// <returns><see cref="System.Object"/></returns>
		object GetValue(object parent);

		/// <summary>
		/// Given a parent node in the parsed XML document, search the node for this property
		/// and parse the property value.  This method is used during xml deserialization of xml docs.
		/// </summary>
		/// <param name="parentNode">The xml parent node in which to search for the property node.</param>
		/// <param name="propertyNode">This method stores the found child node in <c>propertyNode.</c></param>
		/// <returns><c>True</c> if this property has a valid node; otherwise <c>False</c>.</returns>
		bool ReadProperty(
			XmlTypeNode parentNode,
			XmlTypeNode propertyNode);

		/// <summary>
		/// Recopies the property to the given node in the parsed XML document
		/// </summary>
		/// <param name="writer">The xml writer to write property to.</param>
		/// <param name="parent">The parent node in which the parsed contents reside (see ParseProperty).</param>
		void WriteProperty(
			XmlTypeWriter writer,
			object parent);
	}
}
