/*
 * Removes every double quote, then parses a TimeSpan, so a quoted "01:30:00" gives 90 minutes;
 * failure gives TimeSpan.Zero, and null text throws.
 */
using System;

namespace MivaTro.Enterprise.Infrastructure.Expressions.Evaluators
{
	public class TimeSpanEvaluator : TypedEvaluator<TimeSpan>
	{		
		public override EvaluationType Type
		{
			get
			{
				return EvaluationType.TimeSpan;
			}
		}

		public override TimeSpan EvaluateText (string value)
		{
			TimeSpan result;

			if (!TimeSpan.TryParse(value.Replace(@"""", string.Empty), out result)) return Default;

			return result;
		}
	}
}
