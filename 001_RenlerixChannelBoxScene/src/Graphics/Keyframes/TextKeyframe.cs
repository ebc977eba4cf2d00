/*
 * Adds a Text value, stored under PropertyType.Text, to the transform properties of a graphics
 * keyframe.
 */
using Renlerix.ChannelBox.Scene.Properties;

namespace Renlerix.ChannelBox.Scene.Graphics.Keyframes
{
	public class TextKeyframe : GraphicsKeyframe
	{
		#region Construction

		public TextKeyframe()
		{
		}

		#endregion

		#region Properties

		public string Text
		{
			get { return GetValue<string>(PropertyType.Text); }
			set { SetValue(PropertyType.Text, value); }
		}

		#endregion
	}
}
