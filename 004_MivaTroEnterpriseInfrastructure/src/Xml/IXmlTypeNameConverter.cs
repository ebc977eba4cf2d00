using System;

namespace MivaTro.Enterprise.Infrastructure.Xml
{
	/// <summary>
	/// An implementation of this interface may convert an xml type name tag into a
	/// type and vice-versa. 
	/// This can be useful when trying to change the name of the xml for a type
	/// that relies on implementing the IXmlTypeByNameProvider.
	/// XmlTypePropertyCollective needs the serialized xml tag to be the same, 
	/// but a new type name may need to be used.
	/// 
	/// </summary>
	public interface IXmlTypeNameConverter
	{
		/// <summary>
		/// Converts a type into a xml tag name.
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		string ConvertToTypeName(Type type);

		/// <summary>
		/// Convert an xml tag into a type.
		/// </summary>
		/// <param name="child"></param>
		/// <returns></returns>
		Type ConvertToType(XmlTypeNode child);
	}
}
