/*
 * Attribute that carries one double aspect ratio, set by its constructor and read-only afterwards.
 */
using System;

namespace MivaTro.Enterprise.Infrastructure.Drawing
{
	public class AspectRatioAttribute : Attribute
	{
		public AspectRatioAttribute(double aspectRatio)
		{
			AspectRatio = aspectRatio;
		}
		
		public double AspectRatio { get; private set; }
	}
}
