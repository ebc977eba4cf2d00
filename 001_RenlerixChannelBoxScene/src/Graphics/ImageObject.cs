/*
 * Represents an image graphic whose File property drives its size. Setting the file stores the
 * value through the base class. When the path exists on disk and loads as an image, it then copies
 * the image's width and height onto the object. Initialize sizes the object to half the canvas
 * resolution and centers it by writing X and Y into the default keyframe.
 */
using System.Drawing;
using System.IO;
using Renlerix.ChannelBox.Scene.Attributes;
using Renlerix.ChannelBox.Scene.Graphics.Keyframes;
using Renlerix.ChannelBox.Scene.Keyframes;
using Renlerix.ChannelBox.Scene.Objects;
using Renlerix.ChannelBox.Scene.Properties;
using MivaTro.Enterprise.Infrastructure.Drawing;
using MivaTro.Enterprise.Infrastructure.Media;

namespace Renlerix.ChannelBox.Scene.Graphics
{
	public class ImageObject : GraphicObjectBase
	{
		#region Construction

		public ImageObject()
		{
			File = "";
		}

		#endregion

		#region SceneObjectBase Overrides

		public override string DefaultName
		{
			get { return Resources.ImageText; }
		}
		
		public override string Icon
		{
			get { return "image"; }
		}

		#endregion
		
		#region Properties
		
		[ResourceFileFilter("ImageFileFilter")]
		public string File
		{
			get { return GetValue<string>(PropertyType.File); }
			set { SetValue(PropertyType.File, value); }
		}

		#endregion

		#region Methods

		public override IKeyframe CreateKeyframe()
		{
			return new ImageKeyframe();
		}

		public override void SetValue(PropertyType type, object value)
		{
			base.SetValue(type, value);

			switch (type)
			{
				case PropertyType.File:
					var file = value.ToString();
					// For a missing or unreadable file, Width and Height keep their previous
					// values, though the base call has already stored the path.
					if (System.IO.File.Exists(file))
					{
						var img = MediaUtility.GetImage(file);
						if (img != null)
						{
							Width = img.Width;
							Height = img.Height;
						}
					}
					break;
			}
		}

		#endregion
		
		#region Overrides

		public override void Initialize()
		{
			var res = scene.Canvas.Resolution;
			// Example: a 1920x1080 canvas gives a 960x540 image, and the int cast drops fractions,
			// so a width of 1921 also gives 960.
			Size.Width = (int) (res.Width*0.5);
			Size.Height = (int) (res.Height*0.5);

			var x = res.Width.GetCenterOffset(Size.Width);
			var y = res.Height.GetCenterOffset(Size.Height);

			defaultKeyframe.SetValue(PropertyType.X, x);
			defaultKeyframe.SetValue(PropertyType.Y, y);			
		}
		#endregion

	}
}
