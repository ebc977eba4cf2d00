/*
 * Holds a graphic's per-keyframe transform: location, size, position, scale, rotation, origin and
 * opacity, as property objects bound to this keyframe. Every SetValue also runs
 * ConvertCoordinates. For a parent graphic in screen coordinates, that turns a pixel X or Y into a
 * Position axis measured from the canvas center. Removing X or Y also removes its position entry.
 * Serialization writes a property group only when it holds values and never writes Position.
 */
using System;
using System.Collections.Generic;
using Renlerix.ChannelBox.Scene.Keyframes;
using Renlerix.ChannelBox.Scene.Properties;
using MivaTro.Enterprise.Infrastructure;
using MivaTro.Enterprise.Infrastructure.Xml;

namespace Renlerix.ChannelBox.Scene.Graphics.Keyframes
{
	public class GraphicsKeyframe : Keyframe
	{
		#region Construction
		
		public GraphicsKeyframe()
		{
			Location = new LocationProperty(this);
			Size = new SizeProperty(this);
			Position = new VectorProperty(this, PropertyType.Position);
			Scale = new VectorProperty(this, PropertyType.Scale);
			Rotation = new VectorProperty(this, PropertyType.Rotation);
			Origin = new VectorProperty(this, PropertyType.Origin);
		}
		
		#endregion

		#region Public Properties

		[System.Xml.Serialization.XmlElement]
		public LocationProperty Location { get; private set; }

		[System.Xml.Serialization.XmlElement]
		public SizeProperty Size { get; private set; }

		/// <summary>
		/// Carries no XmlElement attribute and WriteProperty skips it; it is derived from X and Y
		/// through ConvertCoordinates.
		/// </summary>
		public VectorProperty Position { get; private set; }

		[System.Xml.Serialization.XmlElement]
		public VectorProperty Scale { get; private set; }

		[System.Xml.Serialization.XmlElement]
		public VectorProperty Rotation { get; private set; }

		[System.Xml.Serialization.XmlElement]
		public VectorProperty Origin { get; private set; }

		
		public int Opacity
		{
			get { return GetValue<int>(PropertyType.Opacity); }
			set { SetValue(PropertyType.Opacity, value); }
		}

		#endregion

		#region Protected Properties

		/// <summary>
		/// Null when the keyframe has no parent action or the action's owner is not a
		/// GraphicObjectBase.
		/// </summary>
		protected GraphicObjectBase ParentGraphic
		{
			get
			{
				if (parentAction == null)
				{
					return null;
				}
				return parentAction.ParentObject as GraphicObjectBase;
			}
		}

		protected CoordinatesType CoordinatesType
		{
			// Requires ParentGraphic to be non-null; ConvertCoordinates checks that before reading
			// this.
			get { return ParentGraphic.CoordinatesType; }
		}

		#endregion

		#region Protected Methods

		protected virtual void ConvertCoordinates(PropertyType type, object value)
		{
			if (ParentGraphic == null)
			{
				return;
			}

			if (CoordinatesType == CoordinatesType.Screen)
			{
				var res = ParentGraphic.Scene.Canvas.Resolution;
				var canvasOffset = res.CanvasOffset;

				switch (type)
				{
					case PropertyType.X:
					{
						var v = Convert.ToDouble(value);
						// Maps the graphic's center from 0..res.Width pixels onto
						// -canvasOffset.Width..+canvasOffset.Width: on a 1920-wide canvas, a
						// 200-wide graphic at X=860 has its center at 960, half the width, giving
						// 0.
						Position.X = (float) (canvasOffset.Width*2*((v + ParentGraphic.Width/2)/(double) res.Width) -
						                      canvasOffset.Width);							
					}
						break;
					case PropertyType.Y:
					{
						double v = Convert.ToDouble(value);
						// Same mapping with the sign flipped, because pixel rows grow downward: a
						// center on row 0 gives +canvasOffset.Height, and a center on the bottom
						// row gives -canvasOffset.Height.
						Position.Y = (float) (canvasOffset.Height - canvasOffset.Height*2*((v + ParentGraphic.Height/2)/(double) res.Height));
					}
						break;
				}
			}
		}

		#endregion

		#region Methods

		public override void SetValue(PropertyType type, object value)
		{
			base.SetValue(type, value);

			// Runs after the base store, so the raw X or Y value is kept alongside the Position
			// derived from it.
			ConvertCoordinates(type, value);
		}

		public override void Remove(PropertyType type)
		{
			base.Remove(type);
			
			switch (type)
			{
				case PropertyType.X:
					// Clears the paired position axis too, so no value is left behind for an X
					// that no longer exists.
					base.Remove(PropertyType.XPosition);
					break;

				case PropertyType.Y:
					base.Remove(PropertyType.YPosition);
					break;
			}
		}		

		protected override void WriteProperty(XmlTypeWriter writer, IXmlProperty xmlProperty, PropertyType propertyType)
		{
			switch (propertyType)
			{
				case PropertyType.Location:
					if (Location.PropertyExists())
					{
						xmlProperty.WriteProperty(writer, this);
					}
					break;

				case PropertyType.Size:
					if (Size.PropertyExists())
					{
						xmlProperty.WriteProperty(writer, this);
					}					
					break;

				case PropertyType.Position:
					// Don't write position at all...we use location instead
					break;

				case PropertyType.Scale:
				case PropertyType.Rotation:
				case PropertyType.Origin:
				{
					// A scale, rotation or origin group is written only if at least one of its
					// axes holds a value.
					var p = xmlProperty.GetValue(this) as VectorProperty;
					if (p.AnyAxisExists())
					{
						xmlProperty.WriteProperty(writer, this);
					}
				}
					break;

				default:
					base.WriteProperty(writer, xmlProperty, propertyType);
					break;
			}
		}
		
		#endregion
	}
}
