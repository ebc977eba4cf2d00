/*
 * Combines two arguments whose ToString texts both parse as booleans and returns a boxed bool.
 * Both are already evaluated, so the non-short-circuit | changes nothing, and any text that fails
 * to parse throws EvaluationException.
 */
namespace MivaTro.Enterprise.Infrastructure.Expressions.Operations
{
	public class OrOperation : BaseOperation
	{
		public static object Evaluate (object argument1, object argument2)
		{
			string argument1_value = argument1.ToString();
			bool argument1_boolean;
			
			string argument2_value = argument2.ToString();
			bool argument2_boolean;

			if (bool.TryParse(argument1_value, out argument1_boolean) && bool.TryParse(argument2_value, out argument2_boolean))
			{
				return Evaluate(argument1_boolean, argument2_boolean);
			}
			
			throw new EvaluationException();			
		}
		
		private static bool Evaluate (bool argument1, bool argument2)
		{
			return argument1 | argument2;
		}
	}
}
