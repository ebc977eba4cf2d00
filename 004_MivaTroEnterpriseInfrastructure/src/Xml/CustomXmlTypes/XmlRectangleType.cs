using System.Drawing;
using System.Linq;

namespace MivaTro.Enterprise.Infrastructure.Xml.CustomXmlTypes
{
	class XmlRectangleType : XmlType
	{
		public XmlRectangleType() : base(typeof(Rectangle))
		{
			Initialize();
		}

		public override void Initialize()
		{
			var parameterTypes = new[] {typeof(int), typeof (int),typeof (int), typeof (int)};
			constructor = type.GetConstructor(parameterTypes);
			constructorParameters = constructor.GetParameters();
			var pl = new[] { "X", "Y", "Width", "Height" };
			var info = type.GetProperties();

			foreach (var n in pl)
			{
				var propertyName = n;
				var pt = info.First(item => item.Name == propertyName);
				// Looks up the (x, y, width, height) constructor. The names are listed in the same
				// order as its parameters.
				var newProperty = new XmlAttributeProperty<Rectangle, int>(pt, true, true);
				properties[pt.Name] = newProperty; 
			}
		}
	}
}
