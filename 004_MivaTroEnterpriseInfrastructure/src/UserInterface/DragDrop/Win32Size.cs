namespace MivaTro.Enterprise.Infrastructure.UserInterface.DragDrop
{
	/// <summary>
	/// Defines the height and width of a 2D rectangle.
	/// </summary>
	public struct Win32Size
	{
		/// <summary>
		/// Specifies the width for the size.
		/// </summary>
		public int cx;
		/// <summary>
		/// Specifies the height for the size.
		/// </summary>
		public int cy;
	};
}
