/*
 * Supplies an array of values for a property and an object.
 */
using System;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor
{
	public interface IPropertyValueFilter
	{
		Array GetValues(ColumnProperty property, Object value);
	}
}
