namespace MivaTro.Enterprise.Infrastructure.Xml
{
	public enum XmlWriteParameters
	{
		/// <summary>
		/// Members are distinct bits, so both options combine to 3; without [Flags], ToString shows
		/// such a combination as a number.
		/// </summary>
		None = 0x0,
		/// <summary>
		/// Normally, XmlType writes <c>IXmlProperty</c> properties as attributes and elements.  This parameter
		/// is for forcing the constructor property to be written out.
		/// </summary>
		WriteConstructorProperties = 0x1,
		/// <summary>
		/// Normally, this would mean that all property values will be written with XML character
		/// escapes.  Text with \r\n characters will have those characters converted to XML entity references 
		/// or other characters will be escaped.  If XmlCharacterData is used then the contents will
		/// simply be written out as CDATA.
		/// </summary>
		WriteAsCharacterData = 0x2,
	}
}
