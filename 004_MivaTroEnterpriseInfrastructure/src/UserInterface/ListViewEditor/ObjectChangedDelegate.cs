/*
 * A callback naming the changed object and which property changed.
 */
namespace MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor
{
	public delegate void ObjectChangedDelegate(object obj, string property);
}
