using System;

namespace MivaTro.Enterprise.Infrastructure.Xml
{
	/// <summary>
	/// Attribute for identifying properties with XmlCharacterData values
	/// </summary>
    public class XmlCharacterDataAttribute : Attribute
	{
	}
}
