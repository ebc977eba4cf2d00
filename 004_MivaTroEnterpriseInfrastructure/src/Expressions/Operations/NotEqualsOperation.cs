/*
 * Returns a boxed bool. When both arguments parse as decimals they compare numerically, so "1.0"
 * and "1" are equal and give false. Otherwise, including when only one of them parses, the
 * GetLiteralString forms of both texts are compared as strings.
 */
namespace MivaTro.Enterprise.Infrastructure.Expressions.Operations
{
	public class NotEqualsOperation : BaseOperation
	{
		public static object Evaluate (object argument1, object argument2)
		{
			decimal argument1_number, argument2_number;

			string argument1_string = argument1.ToString();
			string argument2_string = argument2.ToString();
			
			if (decimal.TryParse(argument1_string, out argument1_number))
			{
				if (decimal.TryParse(argument2_string, out argument2_number))
				{
					return Evaluate(argument1_number, argument2_number);
				}
			}

			return GetLiteralString(argument1_string) != GetLiteralString(argument2_string);
		}

		private static bool Evaluate (decimal argument1, decimal argument2)
		{
			return argument1 != argument2;
		}
	}
}
