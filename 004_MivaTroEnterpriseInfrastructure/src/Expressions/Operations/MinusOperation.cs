/*
 * Subtracts the second argument from the first once both ToString texts parse as decimals: "10"
 * and "3.5" give 6.5. If either text fails to parse it throws EvaluationException, with no string
 * fallback.
 */
namespace MivaTro.Enterprise.Infrastructure.Expressions.Operations
{
	public class MinusOperation : BaseOperation
	{
		public static object Evaluate (object argument1, object argument2)
		{
			string argument1_value = argument1.ToString();
			decimal argument1_decimal;
			
			string argument2_value = argument2.ToString();
			decimal argument2_decimal;

			if (decimal.TryParse(argument1_value, out argument1_decimal) && decimal.TryParse(argument2_value, out argument2_decimal))
			{
				return Evaluate(argument1_decimal, argument2_decimal);
			}
			
			throw new EvaluationException();			
		}
		
		private static decimal Evaluate (decimal argument1, decimal argument2)
		{
			return argument1 - argument2;
		}
	}
}
