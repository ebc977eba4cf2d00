using System.ComponentModel;

namespace MivaTro.Enterprise.Infrastructure.Media
{
	/// <summary>
	/// Defines the destination of the first pixel of the image.
	/// </summary>
	/// <remarks>
	/// See <see cref="HorizontalTransferOrder"/> as well.
	/// </remarks>
	public enum FirstPixelDestination
	{
		/// <summary>
		/// Represents an invalid <see cref="FirstPixelDestination"/>.
		/// </summary>
		UNKNOWN = 0,

		/// <summary>
		/// Represents the start of the image at the top left.  This is used with <see cref="HorizontalTransferOrder.RIGHT"/>.
		/// </summary>
		[Description("The origin of the image will be in the top left corner.")]
		TOP_LEFT,

		/// <summary>
		/// Represents the start of the image at the top right.  This is used with <see cref="HorizontalTransferOrder.LEFT"/>.
		/// </summary>
		[Description("The origin of the image will be in the top right corner.")]
		TOP_RIGHT,

		/// <summary>
		/// Represents the start of the image at the bottom left.  This is used with <see cref="HorizontalTransferOrder.RIGHT"/>.
		/// </summary>
		[Description("The origin of the image will be in the bottom left corner.")]
		BOTTOM_LEFT,

		/// <summary>
		/// Represents the start of the image at the bottom right.  This is used with <see cref="HorizontalTransferOrder.LEFT"/>.
		/// </summary>
		[Description("The origin of the image will be in the bottom right corner.")]
		BOTTOM_RIGHT
	}
}
