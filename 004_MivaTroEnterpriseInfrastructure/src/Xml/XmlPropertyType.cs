namespace MivaTro.Enterprise.Infrastructure.Xml
{
	/// <summary>
	/// Specifies the type of the XmlProperty when serializing and deserializing
	/// the property. Whether the property value should use the property name as a XML
	/// element or XML element attribute (ex. &lt;name&gt;value&lt;/name&gt; or &lt;tag name="value"&gt;)
	/// </summary>
	public enum XmlPropertyType
	{
		/// <summary>
		/// Attribute is zero and so the default for an unset field.
		/// </summary>
		Attribute,
		Element
	}
}
