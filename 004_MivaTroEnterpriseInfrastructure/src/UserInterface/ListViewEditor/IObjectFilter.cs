/*
 * A filter deciding whether a given object is allowed.
 */
namespace MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor
{
	public interface IObjectFilter
	{
		bool AllowObject(object value);
	}
}
