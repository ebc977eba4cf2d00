using System.Drawing;
using System.Linq;

namespace MivaTro.Enterprise.Infrastructure.Xml.CustomXmlTypes
{
	class XmlSizeFType : XmlType
	{
		public XmlSizeFType() : base(typeof(SizeF))
		{
			Initialize();
		}

		public override void Initialize()
		{
			// Looks up the (float width, float height) constructor. The order of the names below
			// must match its parameters.
			var parameterTypes = new[] { typeof(float), typeof(float) };
			constructor = type.GetConstructor(parameterTypes);
			constructorParameters = constructor.GetParameters();
			var pl = new[] { "Width", "Height" };
			var info = type.GetProperties();

			foreach (var n in pl)
			{
				var propertyName = n;
				// First throws if a listed property name does not exist on the type.
				var pt = info.First(item => item.Name == propertyName);
				var newProperty = new XmlAttributeProperty<SizeF, float>(pt, true, true);
				properties[pt.Name] = newProperty;
			}
		}
	}
}
