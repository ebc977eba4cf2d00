namespace MivaTro.Enterprise.Infrastructure.Expressions
{
    /// <summary>
    /// Defines the type of exception that occurred.
    /// </summary>
    public enum EvaluationExceptionType
    {
        /// <summary>
        /// An unspecified exception.
        /// </summary>
        Unspecified,
        /// <summary>
        /// Parentheses exist in the expression that do not match.
        /// </summary>
        UnmatchedParentheses,
        /// <summary>
        /// The stack did not contain enough data to process the next operation.
        /// </summary>
        InsufficientArguments,
        /// <summary>
        /// The type of the evaluator is not supported.
        /// </summary>
        UnsupportedOutputType
    }
}
