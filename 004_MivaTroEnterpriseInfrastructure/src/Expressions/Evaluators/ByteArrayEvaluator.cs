/*
 * Decodes Base64 text into bytes. Invalid or null text is caught and yields an empty array, and
 * Default builds a new empty array on each call.
 */
namespace MivaTro.Enterprise.Infrastructure.Expressions.Evaluators
{
	public class ByteArrayEvaluator : TypedEvaluator<byte[]>
	{
		public override byte[] Default
		{
			get { return new byte[0]; }
		}

		public override EvaluationType Type
		{
			get { return EvaluationType.ByteArray; }
		}

		public override byte[] EvaluateText(string value)
		{
			try
			{
				return System.Convert.FromBase64String(value);
			}
			catch
			{
				return Default;
			}
		}
	}
}
