using System;

namespace MivaTro.Enterprise.Infrastructure.Xml
{
	/// <summary>
	/// On a type or a property: values are written with the declared type's XmlType and no
	/// TypeName attribute, whatever their runtime type.
	/// </summary>
	public class XmlIgnoreTypeAttribute : Attribute
	{
	}
}
