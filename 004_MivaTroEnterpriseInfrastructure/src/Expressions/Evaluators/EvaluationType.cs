namespace MivaTro.Enterprise.Infrastructure.Expressions.Evaluators
{
    /// <summary>
    /// Defines the output data type of an evaluation.
    /// </summary>
    public enum EvaluationType
    {
        /// <summary>
        /// A string value.
        /// </summary>
        String,
        /// <summary>
        /// A boolean value.
        /// </summary>
        Boolean,
        /// <summary>
        /// A double value.
        /// </summary>
        Double,
        /// <summary>
        /// These members take implicit values that continue from Double in order, so inserting a
        /// member above them shifts every later value.
        /// </summary>
        Decimal,
        Integer,
        Long,
        DateTime,
        TimeSpan,
        ByteArray
    }
}
