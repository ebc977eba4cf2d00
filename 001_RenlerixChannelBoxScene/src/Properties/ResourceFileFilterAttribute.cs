/*
 * Attribute that resolves a named resource string into a file filter when constructed.
 */
using System;

namespace Renlerix.ChannelBox.Scene.Properties
{
	public class ResourceFileFilterAttribute : Attribute
	{
		public ResourceFileFilterAttribute(string resourceName)
		{
			FileFilter = Resources.ResourceManager.GetString(resourceName);
		}

		public string FileFilter { get; private set; }
	}
}
