/*
 * Pairs a NewTextMetric with its FontSignature, in native order.
 */
namespace MivaTro.Enterprise.Infrastructure.Windows.FontManager
{
	public struct NewTextMetricEx
	{
		public readonly NewTextMetric ntmTm;
		public readonly FontSignature ntmFontSig;
	}
}
