/*
 * Passes a Type to the ValueAttribute base constructor and adds nothing else.
 */
using System;
using MivaTro.Enterprise.Infrastructure.Attributes;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor.SubItemEditors
{
	public class PropertyValueFilterAttribute : ValueAttribute
	{
		public PropertyValueFilterAttribute(Type type) : base(type)
		{
		}
	}
}
