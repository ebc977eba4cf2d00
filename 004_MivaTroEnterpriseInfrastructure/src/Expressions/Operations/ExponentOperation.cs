/*
 * Implements ^. Two decimal operands are raised with Math.Pow in double precision and cast back to
 * decimal, so 2 ^ 3 gives 8. Two bool operands give their exclusive or, so true ^ false is true. A
 * mixed pair, or operands that parse as neither, throws EvaluationException.
 */
using System;

namespace MivaTro.Enterprise.Infrastructure.Expressions.Operations
{
    public class ExponentOperation : BaseOperation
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

            bool argument1BoolValue, argument2BoolValue;

            if (bool.TryParse(argument1String, out argument1BoolValue) && bool.TryParse(argument2String, out argument2BoolValue))
            {
                return Evaluate(argument1BoolValue, argument2BoolValue);
            }

            throw new EvaluationException();
        }

        private static bool Evaluate(bool argument1, bool argument2)
        {
            return argument1 ^ argument2;
        }

        private static decimal Evaluate(decimal argument1, decimal argument2)
        {
            // A NaN or infinite result, as from -8 ^ 0.5, cannot be converted to decimal, so this
            // cast throws OverflowException.
            return (decimal)Math.Pow((double)argument1, (double)argument2);
        }
    }
}
