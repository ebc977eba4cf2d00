namespace MivaTro.Enterprise.Infrastructure.Media
{
	/// <summary>
	/// Defines a color map type of a <see cref="TargaImageStream"/>.
	/// </summary>
	public enum ColorMapType : byte
	{
		/// <summary>
		/// The targa image stream does not have a color map.
		/// </summary>
		NO_COLOR_MAP = 0,
		/// <summary>
		/// The targa image stream has a color map.
		/// </summary>
		COLOR_MAP_INCLUDED = 1
	}
}
