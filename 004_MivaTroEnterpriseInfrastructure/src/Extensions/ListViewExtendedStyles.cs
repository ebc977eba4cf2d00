using System;

namespace MivaTro.Enterprise.Infrastructure.Extensions
{
	/// <summary>
	/// The extended list view styles (LVS_EX_*) read and written with
	/// <see cref="ListViewMessages.GetExtendedStyle"/> and <see cref="ListViewMessages.SetExtendedStyle"/>.
	/// </summary>
	[Flags]
	public enum ListViewExtendedStyles
	{
		/// <summary>
		/// Draws a border around the selected item instead of highlighting it.
		/// </summary>
		BorderSelect = 0x00008000,
		/// <summary>
		/// Paints through an off-screen buffer, which stops flicker.
		/// </summary>
		DoubleBuffer = 0x00010000
	}
}
