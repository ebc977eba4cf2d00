/*
 * Parses text as a double with double.TryParse in the current culture; text that fails to parse
 * gives 0.
 */
namespace MivaTro.Enterprise.Infrastructure.Expressions.Evaluators
{
	public class DoubleEvaluator : TypedEvaluator<double>
	{
		public override EvaluationType Type
		{
			get { return EvaluationType.Double; }
		}

		public override double EvaluateText(string value)
		{
			double result;

			if (!double.TryParse(value, out result)) return Default;

			return result;
		}
	}
}
