/*
 * Base for the typed evaluators: Evaluate hands the ToString text of any non-null value to
 * EvaluateText and maps null to Default, which is default(T) unless a subclass overrides it.
 */
namespace MivaTro.Enterprise.Infrastructure.Expressions.Evaluators
{
	public abstract class TypedEvaluator<T> : ITypedEvaluator<T>
	{
		public abstract EvaluationType Type { get; }

		public T Evaluate(object value)
		{
			if (value != null)
			{
				return EvaluateText(value.ToString());
			}

			return Default;
		}

		public abstract T EvaluateText(string value);

		public virtual T Default
		{
			get { return default(T); }
		}
	}
}
