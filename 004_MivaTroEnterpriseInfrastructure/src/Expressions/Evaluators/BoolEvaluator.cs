/*
 * Reads text as a boolean with bool.TryParse, so "True" or "false" parse case-insensitively and
 * any other text gives false.
 */
namespace MivaTro.Enterprise.Infrastructure.Expressions.Evaluators
{
	public class BoolEvaluator : TypedEvaluator<bool>
	{
		public override EvaluationType Type
		{
			get { return EvaluationType.Boolean; }
		}

		public override bool EvaluateText(string value)
		{
			bool result;

			if (!bool.TryParse(value, out result)) return Default;

			return result;
		}
	}
}
