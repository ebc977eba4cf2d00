/*
 * Passes text through unchanged; null becomes the overridden Default, which is an empty string
 * rather than default(string).
 */
namespace MivaTro.Enterprise.Infrastructure.Expressions.Evaluators
{
	public class StringEvaluator : TypedEvaluator<string>
	{
		public override string Default
		{
			get { return string.Empty; }
		}

		public override EvaluationType Type
		{
			get { return EvaluationType.String; }
		}

		public override string EvaluateText(string value)
		{
			return value ?? Default;
		}
	}
}
