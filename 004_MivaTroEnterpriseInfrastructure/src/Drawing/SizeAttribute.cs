/*
 * Attribute holding a width and height as a Size fixed at construction, with Width and Height read
 * from it.
 */
using System;
using System.Drawing;

namespace MivaTro.Enterprise.Infrastructure.Drawing
{
	public class SizeAttribute : Attribute
	{
		public SizeAttribute(int width, int height)
		{
			Size = new Size(width, height);
		}
		
		public Size Size { get; private set; }
		public int Width { get { return Size.Width; } }
		public int Height { get { return Size.Height; } }
	}
}
