/*
 * Base for scene sections bound to one scene at construction. Name always returns the default name
 * and Parent always returns the scene, with both setters discarding input. The thumbnail is kept
 * both as an image and as bytes, and setting either rebuilds the other.
 */
using System.IO;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Renlerix.ChannelBox.Scene.Properties;

namespace Renlerix.ChannelBox.Scene.Objects
{
	public abstract class SceneSectionBase : SceneObjectBase
	{
		public event System.Action NameChanged;

		public event System.Action ParentChanged;

		#region Fields

		protected Image thumbnail;
		protected byte[] thumbnailBytes;

		#endregion

		#region Construction

		public SceneSectionBase(Scene scene)
		{
			this.scene = scene;
		}

		#endregion

		#region Methods

		[XmlIgnore]
		public string Name { get { return DefaultName; } set { } }
		
		public override ISceneObjectList Parent { get { return scene; } set { } }

		[XmlIgnore]
		public Image Thumbnail
		{
			get { return thumbnail; }
			set
			{
				// Null is ignored, so this setter cannot clear the thumbnail.
				if (value == null)
				{
					return;
				}

				thumbnail = value;

				using (var ms = new MemoryStream())
				{
					// The image is re-encoded as JPEG, so the stored bytes need not match the
					// format it was loaded from.
					thumbnail.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
					thumbnailBytes = ms.ToArray();
				}
			}
		}
		
		public virtual byte[] ThumbnailBytes
		{
			get
			{
				return thumbnailBytes;
			}
			set
			{
				if (value == null)
				{
					return;
				}

				thumbnailBytes = value;

				using (var ms = new MemoryStream(thumbnailBytes))
				using (var img = Image.FromStream(ms))
				{
					// Copied into a new Bitmap because an image from Image.FromStream needs its
					// stream, which is disposed here.
					thumbnail = new Bitmap(img);
				}
			}
		}

		public void Initialize()
		{
		}
		
		#endregion

	}
}
