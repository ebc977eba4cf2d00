/*
 * Adds the two arguments as decimals when both texts parse, returning a boxed decimal: "2" and
 * "3.5" give 5.5. Otherwise it returns a string that joins their GetLiteralString forms.
 */
namespace MivaTro.Enterprise.Infrastructure.Expressions.Operations
{
	public class PlusOperation : BaseOperation
	{
		public static object Evaluate (object argument1, object argument2)
		{
			decimal argument1_number, argument2_number;

			string argument1_string = argument1.ToString();
			string argument2_string = argument2.ToString();

			if (decimal.TryParse(argument1_string, out argument1_number) && decimal.TryParse(argument2_string, out argument2_number))
			{
				return Evaluate(argument1_number, argument2_number);
			}

			// Reached when either text fails to parse, so "2" and "a" are joined rather than
			// rejected.
			return Evaluate(argument1_string, argument2_string);
		}
		
		private static decimal Evaluate(decimal argument1, decimal argument2)
		{
			return argument1 + argument2;
		}

		private static string Evaluate(string argument1, string argument2)
		{
			return GetLiteralString(argument1) + GetLiteralString(argument2);
		}
	}
}
