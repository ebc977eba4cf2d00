/*
 * Alignment bits for list-view group header and footer text; each member is a separate bit, so
 * HEADER_CENTER | FOOTER_RIGHT gives 0x22.
 */
using System;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor
{
	//group position flag
	[Flags]
	public enum GroupAlignment
	{
		LVGA_HEADER_LEFT = 0x00000001,
		LVGA_HEADER_CENTER = 0x00000002,
		LVGA_HEADER_RIGHT = 0x00000004,
		LVGA_FOOTER_LEFT = 0x00000008,
		LVGA_FOOTER_CENTER = 0x00000010,
		LVGA_FOOTER_RIGHT = 0x00000020
	}
}
