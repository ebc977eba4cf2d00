/*
 * Negates an argument whose ToString text parses as a boolean and returns a boxed bool; any other
 * text throws EvaluationException.
 */
namespace MivaTro.Enterprise.Infrastructure.Expressions.Operations
{
	public class NotOperation : BaseOperation
	{
		public static object Evaluate (object argument1)
		{
			bool argument1_boolean;
			
			if (bool.TryParse(argument1.ToString(), out argument1_boolean))
			{
				return Evaluate(argument1_boolean);
			}
			
			throw new EvaluationException();
		}
		
		private static bool Evaluate (bool argument)
		{
			return !argument;
		}
	}
}
