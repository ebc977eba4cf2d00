/*
 * Parses text as a double, then casts it to int, truncating toward zero: "7.9" gives 7, "1e3"
 * gives 1000, and failure gives 0.
 */
namespace MivaTro.Enterprise.Infrastructure.Expressions.Evaluators
{
	public class Int32Evaluator : TypedEvaluator<int>
	{
		public override EvaluationType Type
		{
			get { return EvaluationType.Integer; }
		}

		public override int EvaluateText(string value)
		{
			double result;

			if (!double.TryParse(value, out result)) return Default;

			return (int)result;
		}
	}
}
