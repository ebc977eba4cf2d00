/*
 * A read-only, name-indexed, enumerable table of properties in which T is covariant, and the
 * non-generic form hides the indexer with one returning IProperty.
 */
using System.Collections.Generic;

namespace MivaTro.Enterprise.Infrastructure.Objects
{
	public interface IPropertyTable<out T> : IEnumerable<T>
		where T : IProperty
	{
		int Count { get; }

		T this[string name] { get; }

		bool Contains(string name);
	}

	public interface IPropertyTable : IPropertyTable<IProperty>
	{
		new IProperty this[string name] { get; }
	}
}
