using System;

namespace MivaTro.Enterprise.Infrastructure.Xml
{
	/// <summary>
	/// A property with this attribute is written after the other properties of its type.
	/// </summary>
	public class XmlLastAttribute : Attribute
	{
	}
}
