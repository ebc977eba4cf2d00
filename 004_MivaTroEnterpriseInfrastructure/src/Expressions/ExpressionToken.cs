namespace MivaTro.Enterprise.Infrastructure.Expressions
{
    /// <summary>
    /// Defines a construct of an expression.
    /// </summary>
    public struct ExpressionToken
    {
        /// <summary>
        /// The logical data type of the expression.
        /// </summary>
        public ExpressionTokenType Type;

        /// <summary>
        /// A string representation of the expression element.
        /// </summary>
        public string Value;
    }
}
