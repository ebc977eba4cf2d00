namespace MivaTro.Enterprise.Infrastructure.UserInterface.DragDrop
{
	/// <summary>
	/// Defines an x- and y- coordinate in 2-D space.
	/// </summary>
	public struct Win32Point
	{
		/// <summary>
		/// Specifies the horizontal coordinate of a point in x-axis
		/// </summary>
		public int x;
		/// <summary>
		/// Specifies the vertical coordinate of a point in y-axis
		/// </summary>
		public int y;
	}
}
