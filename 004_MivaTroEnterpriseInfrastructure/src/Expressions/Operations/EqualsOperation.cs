/*
 * Implements ==. When both operands parse as decimals they are compared numerically, so 1.0 equals
 * 1. Otherwise both texts, each with one pair of outer quotes removed, are compared exactly,
 * letter case included.
 */
namespace MivaTro.Enterprise.Infrastructure.Expressions.Operations
{
    public class EqualsOperation : BaseOperation
    {
        public static object Evaluate(object argument1, object argument2)
        {
            var argument1String = argument1.ToString();
            var argument2String = argument2.ToString();

            decimal argument1Value, argument2Value;

            if (decimal.TryParse(argument1String, out argument1Value))
            {
                if (decimal.TryParse(argument2String, out argument2Value))
                {
                    return Evaluate(argument1Value, argument2Value);
                }
            }

            // For example, 5 against the quoted "5" fails the decimal parse on the second operand
            // but matches here, because both texts become 5.
            return GetLiteralString(argument1String) == GetLiteralString(argument2String);
        }

        private static bool Evaluate(decimal argument1, decimal argument2)
        {
            return argument1 == argument2;
        }
    }
}
