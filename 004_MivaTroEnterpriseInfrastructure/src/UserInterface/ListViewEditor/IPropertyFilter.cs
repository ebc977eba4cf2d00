/*
 * A filter deciding whether a given ColumnProperty is allowed.
 */
namespace MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor
{
	public interface IPropertyFilter
	{
		bool AllowProperty(ColumnProperty property);
	}
}
