/*
 * Implements && and and: both operands, already evaluated, are converted with ToString and must
 * each parse as a bool, such as true or False; anything else, including 1 or 0, throws
 * EvaluationException.
 */
namespace MivaTro.Enterprise.Infrastructure.Expressions.Operations
{
    public class AndOperation : BaseOperation
    {
        public static object Evaluate(object argument1, object argument2)
        {
            var argument1String = argument1.ToString();
            var argument2String = argument2.ToString();

            bool argument1Value, argument2Value;

            if (bool.TryParse(argument1String, out argument1Value) && bool.TryParse(argument2String, out argument2Value))
            {
                return Evaluate(argument1Value, argument2Value);
            }
            else
            {
                throw new EvaluationException();
            }
        }

        private static bool Evaluate(bool argument1, bool argument2)
        {
            return argument1 && argument2;
        }
    }
}
