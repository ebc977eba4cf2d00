/*
 * Evaluates the expression engine's numeric functions and binary operators on decimal values. Each
 * public overload turns its arguments into text with ToString, parses that text with
 * decimal.TryParse in the current culture, and dispatches on the token type to a private helper. A
 * failed parse, or a token the overload does not handle, throws EvaluationException.
 * Trigonometric, hyperbolic, root and power functions go through double, so their results carry
 * only double precision, and a NaN or infinite result throws OverflowException on the cast back to
 * decimal.
 */
namespace MivaTro.Enterprise.Infrastructure.Expressions.Operations
{
	public class MathOperation : BaseOperation
	{
		public static object Evaluate (ExpressionTokenType tokenType, object argument)
		{
			decimal argument_value;
			// The default number style rejects exponent notation, so "1E3" ends in
			// EvaluationException.
			bool success = decimal.TryParse(argument.ToString(), out argument_value);
			
			if (success)
			{
				switch (tokenType)
				{
					// Structural, comparison and logical tokens are not math functions; they leave
					// the switch and reach the throw below.
					case ExpressionTokenType.Comma:
					case ExpressionTokenType.LeftParenthesis:
					case ExpressionTokenType.RightParenthesis:
					case ExpressionTokenType.Equals:
					case ExpressionTokenType.NotEquals:
					case ExpressionTokenType.LogicalNot:
					case ExpressionTokenType.LessThan:
					case ExpressionTokenType.GreaterThan:
					case ExpressionTokenType.LessThanOrEquals:
					case ExpressionTokenType.GreaterThanOrEquals:
					case ExpressionTokenType.LogicalOr:
					case ExpressionTokenType.LogicalAnd:
						break;
					// Plain values are returned as parsed, and a decimal keeps its scale, so
					// "2.50" stays 2.50.
					case ExpressionTokenType.Literal:
					case ExpressionTokenType.None:
					case ExpressionTokenType.Variable:
						return argument_value;
					case ExpressionTokenType.UnaryMinus:
						return UnaryMinus(argument_value);
					case ExpressionTokenType.Sign:
						return Sign(argument_value);
					case ExpressionTokenType.Absolute:
						return Absolute(argument_value);
					case ExpressionTokenType.Sine:
						return Sine(argument_value);
					case ExpressionTokenType.Cosine:
						return Cosine(argument_value);
					case ExpressionTokenType.Tangent:
						return Tangent(argument_value);
					case ExpressionTokenType.ArcSine:
						return ArcSine(argument_value);
					case ExpressionTokenType.ArcCosine:
						return ArcCosine(argument_value);
					case ExpressionTokenType.ArcTangent:
						return ArcTangent(argument_value);
					case ExpressionTokenType.HyperbolicSine:
						return HyperbolicSine(argument_value);
					case ExpressionTokenType.HyperbolicCosine:
						return HyperbolicCosine(argument_value);
					case ExpressionTokenType.HyperbolicTangent:
						return HyperbolicTangent(argument_value);
					case ExpressionTokenType.SquareRoot:
						return SquareRoot(argument_value);
				}
			}
			
			// Reached when the argument does not parse or the token is not a unary function.
			throw new EvaluationException();
		}
		
		/// <summary>
		/// Both arguments must parse, and argument1 is the left operand, so Divide gives argument1
		/// / argument2 and Exponent raises argument1 to the power argument2.
		/// </summary>
		public static object Evaluate (ExpressionTokenType tokenType, object argument1, object argument2)
		{
			string argument1_value = argument1.ToString();
			decimal argument1_decimal;
			
			string argument2_value = argument2.ToString();
			decimal argument2_decimal;
			
			if (decimal.TryParse(argument1_value, out argument1_decimal) && decimal.TryParse(argument2_value, out argument2_decimal))
			{
				// Any token not listed here falls through to the throw.
				switch (tokenType)
				{
					case ExpressionTokenType.Multiply:
						return Multiply(argument1_decimal, argument2_decimal);
					case ExpressionTokenType.Divide:
						return Divide(argument1_decimal, argument2_decimal);
					case ExpressionTokenType.Modulus:
						return Modulus(argument1_decimal, argument2_decimal);
					case ExpressionTokenType.Exponent:
						return Exponent(argument1_decimal, argument2_decimal);
					case ExpressionTokenType.Maximum:
						return Maximum(argument1_decimal, argument2_decimal);
					case ExpressionTokenType.Minimum:
						return Minimum(argument1_decimal, argument2_decimal);
				}
			}
			
			throw new EvaluationException();
		}

		private static decimal Absolute(decimal argument)
		{
			return System.Math.Abs(argument);
		}
		
		private static decimal Add(decimal argument1, decimal argument2)
		{
			return argument1 + argument2;
		}
		
		/// <summary>
		/// Math.Asin returns NaN outside -1 to 1, so ArcSine(2) throws OverflowException at the
		/// cast.
		/// </summary>
		private static decimal ArcSine (decimal argument)
		{
			return (decimal)System.Math.Asin((double)argument);
		}
		
		private static decimal ArcCosine (decimal argument)
		{
			return (decimal)System.Math.Acos((double)argument);
		}
		
		/// <summary>
		/// The result is in radians, strictly between -pi/2 and pi/2.
		/// </summary>
		private static decimal ArcTangent (decimal argument)
		{
			return (decimal)System.Math.Atan((double)argument);
		}
		
		/// <summary>
		/// The argument is taken in radians, e.g. Cosine(0) is 1; Sine and Tangent work the same
		/// way.
		/// </summary>
		private static decimal Cosine(decimal argument)
		{
			return (decimal)System.Math.Cos((double)argument);
		}
		
		/// <summary>
		/// Exact decimal division, e.g. 10 / 4 is 2.5; a zero divisor throws DivideByZeroException.
		/// </summary>
		private static decimal Divide(decimal argument1, decimal argument2)
		{
			return argument1 / argument2;
		}
		
		/// <summary>
		/// Exponent(2, 10) is 1024. A negative base with a fractional power, such as -8 to 0.5,
		/// gives NaN, and results beyond the decimal range throw OverflowException.
		/// </summary>
		private static decimal Exponent(decimal argument1, decimal argument2)
		{
			return (decimal)System.Math.Pow((double)argument1, (double)argument2);
		}
		
		/// <summary>
		/// Sinh and Cosh grow fast: an argument of 100 gives about 1.3e43, which is beyond the
		/// decimal range, so the cast throws OverflowException.
		/// </summary>
		private static decimal HyperbolicSine(decimal argument)
		{
			return (decimal)System.Math.Sinh((double)argument);
		}
		
		private static decimal HyperbolicCosine(decimal argument)
		{
			return (decimal)System.Math.Cosh((double)argument);
		}
		
		/// <summary>
		/// Tanh stays between -1 and 1, so for finite input the cast back to decimal never
		/// overflows.
		/// </summary>
		private static decimal HyperbolicTangent(decimal argument)
		{
			return (decimal)System.Math.Tanh((double)argument);
		}
		
		private static decimal Maximum(decimal argument1, decimal argument2)
		{
			return System.Math.Max(argument1, argument2);
		}
		
		private static decimal Minimum(decimal argument1, decimal argument2)
		{
			return System.Math.Min(argument1, argument2);
		}
		
		/// <summary>
		/// The remainder takes the sign of argument1, so -7 % 3 is -1; a zero divisor throws
		/// DivideByZeroException.
		/// </summary>
		private static decimal Modulus(decimal argument1, decimal argument2)
		{
			return argument1 % argument2;
		}
		
		/// <summary>
		/// Decimal multiplication throws OverflowException when the product exceeds the decimal
		/// range, even in unchecked code.
		/// </summary>
		private static decimal Multiply(decimal argument1, decimal argument2)
		{
			return argument1 * argument2;
		}
		
		/// <summary>
		/// Returns -1, 0 or 1 as a decimal.
		/// </summary>
		private static decimal Sign(decimal argument)
		{
			return (decimal)System.Math.Sign(argument);
		}
		
		private static decimal Sine(decimal argument)
		{
			return (decimal)System.Math.Sin((double)argument);
		}
		
		private static decimal Substract(decimal argument1, decimal argument2)
		{
			return argument1 - argument2;
		}
		
		/// <summary>
		/// A negative argument gives NaN and therefore an OverflowException at the cast.
		/// </summary>
		private static decimal SquareRoot(decimal argument)
		{
			return (decimal)System.Math.Sqrt((double)argument);
		}
		
		private static decimal Tangent(decimal argument)
		{
			return (decimal)System.Math.Tan((double)argument);
		}
		
		/// <summary>
		/// Exact negation with no round trip through double.
		/// </summary>
		private static decimal UnaryMinus(decimal argument)
		{
			return -argument;
		}
	}
}
