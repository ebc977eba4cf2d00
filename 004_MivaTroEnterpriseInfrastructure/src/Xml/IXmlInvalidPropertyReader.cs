namespace MivaTro.Enterprise.Infrastructure.Xml
{
	/// <summary>
	/// An instance of this interface can handle reading an invalid/incompatible property value
	/// defined in the xml signature that we no longer support because the property may have changed
	/// or been removed.  
	/// </summary>
	public interface IXmlInvalidPropertyReader
	{
		/// <summary>
		/// Invoked when the implementing Reader encounters an incompatible property value in the xml.
		/// </summary>
		/// <param name="type">The type where the child node value is incompatible.</param>
		/// <param name="node">The xml node.</param>
		/// <param name="child">The child node which represents an invalid/incompatible property value.</param>
		void ReadInvalidProperty(XmlType type, XmlTypeNode node, XmlTypeNode child);
	}
}
