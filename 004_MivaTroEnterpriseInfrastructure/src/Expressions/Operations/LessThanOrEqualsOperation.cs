/*
 * Implements <=. Like the other ordering comparisons, it accepts only operands whose text parses
 * as a decimal and throws EvaluationException otherwise; 3 <= 3 and 2 <= 3 are true, and 4 <= 3 is
 * false.
 */
namespace MivaTro.Enterprise.Infrastructure.Expressions.Operations
{
    public class LessThanOrEqualsOperation : BaseOperation
    {
        public static object Evaluate(object argument1, object argument2)
        {
            var argument1String = argument1.ToString();
            var argument2String = argument2.ToString();

            decimal argument1Value, argument2Value;

            if (decimal.TryParse(argument1String, out argument1Value) && decimal.TryParse(argument2String, out argument2Value))
            {
                return Evaluate(argument1Value, argument2Value);
            }
            else
            {
                throw new EvaluationException();
            }
        }

        private static bool Evaluate(decimal argument1, decimal argument2)
        {
            return argument1 <= argument2;
        }
    }
}
