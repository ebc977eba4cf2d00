using System.Collections.Generic;

namespace MivaTro.Enterprise.Infrastructure.Xml
{
	/// <summary>
	/// An instance of this interface can handle how to 
	/// write the properties of a given type.  
	/// </summary>
	public interface IXmlPropertyWriter
	{
		/// <summary>
		/// Implement this method to handle the writing of the Xml type properties.
		/// </summary>
		/// <param name="writer">The Xml type writer (helps write to stream).</param>
		/// <param name="properties">The Xml types to write.</param>
		void WriteProperties(XmlTypeWriter writer, IEnumerable<IXmlProperty> properties);
	}
}
