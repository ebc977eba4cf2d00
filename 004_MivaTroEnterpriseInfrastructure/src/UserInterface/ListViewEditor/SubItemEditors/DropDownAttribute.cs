/*
 * Carries no data; only whether it is applied can matter.
 */
using System;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor.SubItemEditors
{
	public class DropDownAttribute : Attribute
	{
		public DropDownAttribute()
		{
		}
	}
}
