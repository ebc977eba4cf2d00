/*
 * Exception for expression evaluation failures that carries an EvaluationExceptionType. The
 * parameterless constructor reports Unspecified.
 */
using System;

namespace MivaTro.Enterprise.Infrastructure.Expressions
{
    public class EvaluationException : Exception
    {
        public EvaluationException()
            : this(EvaluationExceptionType.Unspecified)
        { }

        public EvaluationException(EvaluationExceptionType type)
        {
            Type = type;
        }

        public EvaluationExceptionType Type { get; private set; }
    }
}
