/*
 * Pairs a typed value with a flag saying whether it is enabled.
 */
namespace Renlerix.ChannelBox.Scene.Keyframes
{
	public class KeyframeProperty<T>
	{
		public bool Enabled { get; set; }  
		public T Value { get; set; }
	}
}
