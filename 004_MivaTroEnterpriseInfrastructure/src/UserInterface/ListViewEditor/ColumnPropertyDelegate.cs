/*
 * A callback receiving the ColumnProperty that a notification concerns.
 */
namespace MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor
{
	public delegate void ColumnPropertyDelegate(ColumnProperty property);
}
