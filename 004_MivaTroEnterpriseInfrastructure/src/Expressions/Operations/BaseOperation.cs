/*
 * Gives operations a helper that strips one pair of surrounding double quotes, the form in which
 * Resolve returns quoted text.
 */
using System;

namespace MivaTro.Enterprise.Infrastructure.Expressions.Operations
{
    public class BaseOperation
    {
        protected static string GetLiteralString(string argument)
        {
            // A bare pair of quotes, length 2, is returned unchanged.
            if (argument.StartsWith("\"") && argument.EndsWith("\"") && argument.Length > 2)
            {
                return argument.Substring(1, argument.Length - 2);
            }
            else
            {
                return argument;
            }
        }
    }
}
