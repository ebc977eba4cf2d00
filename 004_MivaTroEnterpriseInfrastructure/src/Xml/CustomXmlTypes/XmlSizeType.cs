using System.Drawing;
using System.Linq;

namespace MivaTro.Enterprise.Infrastructure.Xml.CustomXmlTypes
{
	class XmlSizeType : XmlType
	{
		public XmlSizeType() : base(typeof(Size))
		{
			Initialize();
		}

		public override void Initialize()
		{
			// Looks up the (int width, int height) constructor. The order of the names below must
			// match its parameters.
			var parameterTypes = new[] { typeof(int), typeof(int) };
			constructor = type.GetConstructor(parameterTypes);
			constructorParameters = constructor.GetParameters();
			var pl = new[] { "Width", "Height" };
			var info = type.GetProperties();

			foreach (var n in pl)
			{
				var propertyName = n;
				// First throws if a listed property name does not exist on the type.
				var pt = info.First(item => item.Name == propertyName);
				var newProperty = new XmlAttributeProperty<Size, int>(pt, true, true);
				properties[pt.Name] = newProperty;
			}
		}
	}
}
