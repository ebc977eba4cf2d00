/*
 * A named-object contract whose NameChanged event passes the object and its previous name.
 */
namespace MivaTro.Enterprise.Infrastructure.Objects
{
	public delegate void NameChangedEvent<in T>(T parent, string previousName);

	public interface IName<T>
	{
		event NameChangedEvent<T> NameChanged;

		string Name { get; set; }

		string ScriptName { get; }
	}
}
