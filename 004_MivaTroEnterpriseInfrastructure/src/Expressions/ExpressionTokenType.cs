namespace MivaTro.Enterprise.Infrastructure.Expressions
{
    /// <summary>
    /// Defines the logical data type of an expression.
    /// </summary>
    public enum ExpressionTokenType
    {
        /// <summary>
        /// A null or empty type.
        /// </summary>
        None,

        /// <summary>
        /// A literal value (quoted string or numeric data).
        /// </summary>
        Literal,
        /// <summary>
        /// A variable (currently only supports scpi/bindings).
        /// </summary>
        Variable,

        /// <summary>
        /// Addition (+) operator.
        /// </summary>
        Plus,
        /// <summary>
        /// Subtraction, negation (-) operator.
        /// </summary>
        Minus,
        /// <summary>
        /// Multiplication (*) operator.
        /// </summary>
        Multiply,
        /// <summary>
        /// Division (/) operator.
        /// </summary>
        Divide,
        /// <summary>
        /// Modulus (%) operator.
        /// </summary>
        Modulus,
        /// <summary>
        /// Exponent (^) operator.
        /// </summary>
        Exponent,
        /// <summary>
        /// A placeholder that represents that the next math operator should be interpreted as a negation operator (Minus).
        /// </summary>
        UnaryMinus,
        /// <summary>
        /// Comma (,) seperator.
        /// </summary>
        Comma,
        /// <summary>
        /// Left parenthesis (() grouping operator.
        /// </summary>
        LeftParenthesis,
        /// <summary>
        /// Right parenthesis ()) grouping operator.
        /// </summary>
        RightParenthesis,
        /// <summary>
        /// Equality (=) operator.
        /// </summary>
        Equals,
        /// <summary>
        /// Inequality (&lt;&gt;) operator.
        /// </summary>
        NotEquals,
        /// <summary>
        /// Logical not (!) operator.
        /// </summary>
        LogicalNot,
        /// <summary>
        /// Less than (&lt;) operator.
        /// </summary>
        LessThan,
        /// <summary>
        /// Greater than (&gt;) operator.
        /// </summary>
        GreaterThan,
        /// <summary>
        /// Less than or equal to (&lt;=) operator.
        /// </summary>
        LessThanOrEquals,
        /// <summary>
        /// Greater than or equal to (&gt;=) operator.
        /// </summary>
        GreaterThanOrEquals,
        /// <summary>
        /// Logical or (||) operator.
        /// </summary>
        LogicalOr,
        /// <summary>
        /// Logical and (&amp;&amp;) operator.
        /// </summary>
        LogicalAnd,

        /// <summary>
        /// Absolute value operator.
        /// </summary>
        Absolute,
        /// <summary>
        /// Sine trigonometry function.
        /// </summary>
        Sine,
        /// <summary>
        /// Cosine trigonometry function.
        /// </summary>
        Cosine,
        /// <summary>
        /// Tangent trigonometry function.
        /// </summary>
        Tangent,
        /// <summary>
        /// Arcsine (inverse of sine) trigonometry function.
        /// </summary>
        ArcSine,
        /// <summary>
        /// Arccosine (inverse of cosine) trigonometry function.
        /// </summary>
        ArcCosine,
        /// <summary>
        /// Arctangent (inverse of tangent) trigonometry function.
        /// </summary>
        ArcTangent,
        /// <summary>
        /// Hyperbolic Sine trigonometry function.
        /// </summary>
        HyperbolicSine,
        /// <summary>
        /// Hyperbolic Cosine trigonometry function.
        /// </summary>
        HyperbolicCosine,
        /// <summary>
        /// Hyperbolic Tangent trigonometry function.
        /// </summary>
        HyperbolicTangent,

        /// <summary>
        /// Square root algebraic function.
        /// </summary>
        SquareRoot,

        /// <summary>
        /// Sign function.
        /// </summary>
        Sign,
        /// <summary>
        /// Maximum value function.
        /// </summary>
        Maximum,
        /// <summary>
        /// Minimum value function.
        /// </summary>
        Minimum
    }
}
