/*
 * State bits for a list-view group; EXPANDED and NORMAL are both 0.
 */
using System;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor
{
	//group state flag
	[Flags]
	public enum GroupState
	{
		COLLAPSIBLE = 0x00000008,
		COLLAPSED = 0x00000001,
		EXPANDED = 0x00000000,
		NORMAL = 0x00000000
	}
}
