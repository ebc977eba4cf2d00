namespace MivaTro.Enterprise.Infrastructure.Media
{
	/// <summary>
	/// Defines the horizontal transfer order (or order that data is put into the buffer by columns).
	/// </summary>
	/// <remarks>
	/// See <see cref="FirstPixelDestination"/> as well.
	/// </remarks>
	public enum HorizontalTransferOrder
	{
		/// <summary>
		/// Represents an invalid <see cref="HorizontalTransferOrder"/>.
		/// </summary>
		UNKNOWN = -1,

		/// <summary>
		/// Represents the right horizontal order.  This is used with <see cref="FirstPixelDestination.TOP_LEFT"/>.
		/// </summary>
		RIGHT = 0,

		/// <summary>
		/// Represents the left horizontal order.  This is used with <see cref="FirstPixelDestination.TOP_RIGHT"/>.
		/// </summary>
		LEFT = 1
	}
}
