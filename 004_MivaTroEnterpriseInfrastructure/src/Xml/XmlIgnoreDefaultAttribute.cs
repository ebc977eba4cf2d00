using System;

namespace MivaTro.Enterprise.Infrastructure.Xml
{
	/// <summary>
	/// A property with this attribute is not written while it holds its default value: the one
	/// given here, or else default(T).
	/// </summary>
	public class XmlIgnoreDefaultAttribute : Attribute
	{
		public XmlIgnoreDefaultAttribute()
		{
		}

		public XmlIgnoreDefaultAttribute(object defaultValue)
		{
			DefaultValue = defaultValue;
			HasDefaultValue = true;
		}

		public bool HasDefaultValue { get; private set; }

		public object DefaultValue { get; private set; }
	}
}
