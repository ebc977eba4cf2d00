/*
 * A single named, read-only value that reports changes through Changed and knows its owning list.
 */
namespace MivaTro.Enterprise.Infrastructure.Objects
{
	public delegate void PropertyEvent(IProperty property);

	public interface IProperty
	{
		event PropertyEvent Changed;

		IPropertyList Parent { get; }

		string Name { get; }

		object Value { get; }
	}
}
