namespace MivaTro.Enterprise.Infrastructure.Windows
{
	/// <summary>
	/// Enumerates available icon sizes
	/// </summary>
	public enum IconSize
	{
		/// <summary>
		/// Retrieves small (16 x 16) icons
		/// </summary>
		Small,
		/// <summary>
		/// Retrieves large (32 x 32) icons
		/// </summary>
		Large
	}
}
