/*
 * Parses text as a decimal with decimal.TryParse in the current culture; text that fails to parse
 * gives 0.
 */
namespace MivaTro.Enterprise.Infrastructure.Expressions.Evaluators
{
	public class DecimalEvaluator : TypedEvaluator<decimal>
	{
		public override EvaluationType Type
		{
			get { return EvaluationType.Decimal; }
		}

		public override decimal EvaluateText(string value)
		{
			decimal result;

			if (!decimal.TryParse(value, out result)) return Default;

			return result;
		}
	}
}
