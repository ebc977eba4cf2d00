/*
 * Extends the text keyframe with a text file, tagged with the filter read from the TextFileFilter
 * resource, and a scrolling event, both kept in the keyframe's property store under PropertyType
 * keys.
 */
using Renlerix.ChannelBox.Scene.Properties;

namespace Renlerix.ChannelBox.Scene.Graphics.Keyframes
{
	public class ScrollingTextKeyframe : TextKeyframe
	{
		#region Construction

		public ScrollingTextKeyframe()
		{
		}

		#endregion
		
		#region Properties

		[ResourceFileFilter("TextFileFilter")]
		public string File
		{
			get { return GetValue<string>(PropertyType.File); }
			set { SetValue(PropertyType.File, value); }
		}

		public ScrollingTextEvent Event
		{
			get { return GetValue<ScrollingTextEvent>(PropertyType.Event); }
			set { SetValue(PropertyType.Event, value); }
		}

		#endregion

	}
}
