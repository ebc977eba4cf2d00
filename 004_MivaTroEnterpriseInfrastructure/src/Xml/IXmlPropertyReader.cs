namespace MivaTro.Enterprise.Infrastructure.Xml
{
	/// <summary>
	/// An instance of this interface can handle reading a custom definition for how to 
	/// read the properties of a given type.  For instance, the ColorParameter
	/// class has multiple format specifications for the Color.Empty value.
	/// This interface is used in conjunction with the XmlPropertyReaderAttribute for
	/// alternative property processing in instances where a given type property needs
	/// to be processed in a specific way.
	/// </summary>
	public interface IXmlPropertyReader
	{
		/// <summary>
		/// Implement this method to handle the ReadProperty calls.
		/// </summary>
		/// <param name="type">The type where the properties are being read.</param>
		/// <param name="node">The xml node.</param>
		void ReadProperties(XmlType type, XmlTypeNode node);
	}
}
