/*
 * A named bag of values keyed by property name, read untyped or as T, with Exists checks; through
 * IName<IPropertyList>, NameChanged handlers receive the list itself.
 */
namespace MivaTro.Enterprise.Infrastructure.Objects
{
	public delegate void PropertyListEvent(IPropertyList parent, string property);

	public interface IPropertyList : IName<IPropertyList>
	{
		event PropertyListEvent PropertyChanged;

		object this[string property] { get; set; }

		int PropertyCount { get; }

		IPropertyTable Properties { get; }

		object GetValue(string property);

		T GetValue<T>(string property);

		void SetValue(string property, object value);

		bool Exists(string property);
	}
}
