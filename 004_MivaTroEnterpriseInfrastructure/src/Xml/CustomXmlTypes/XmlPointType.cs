using System.Drawing;
using System.Linq;

namespace MivaTro.Enterprise.Infrastructure.Xml.CustomXmlTypes
{
	class XmlPointType : XmlType
	{
		public XmlPointType() : base(typeof(Point))
		{
			Initialize();
		}

		public override void Initialize()
		{
			// Looks up the (int x, int y) constructor. The order of the names below must match its
			// parameters.
			var parameterTypes = new [] {typeof(int), typeof (int) };
			constructor = type.GetConstructor(parameterTypes);
			constructorParameters = constructor.GetParameters();
			var pl = new[] { "X",  "Y" };
			var info = type.GetProperties();

			foreach (var n in pl)
			{
				var propertyName = n;
				// First throws if a listed property name does not exist on the type.
				var pt = info.First(item => item.Name == propertyName);
				var newProperty = new XmlAttributeProperty<Point, int>(pt, true, true);
				properties[pt.Name] = newProperty; 
			}
		}
	}
}
