namespace MivaTro.Enterprise.Infrastructure.Expressions.Evaluators
{
    /// <summary>
    /// A typed evaluator returns the generic type from expressions and can handle variable mapping.
    /// </summary>
    public interface ITypedEvaluator<T>
    {
        /// <summary>
        /// Gets the default value of the evaluator.
        /// </summary>
        T Default { get; }
        /// <summary>
        /// Gets the type of the evaluator.
        /// </summary>
        EvaluationType Type { get; }

        /// <summary>
        /// Returns the evaluation of the specified value.
        /// </summary>
        /// <param name="value">The value to evaluate.</param>
        /// <returns>The value of the evaluation.</returns>
        T Evaluate(object value);
        /// <summary>
        /// Returns the evaluation of the specified text.
        /// </summary>
        /// <param name="text">The text to evaluate.</param>
        /// <returns>The value of the evaluation.</returns>
        T EvaluateText(string text);
    }
}
