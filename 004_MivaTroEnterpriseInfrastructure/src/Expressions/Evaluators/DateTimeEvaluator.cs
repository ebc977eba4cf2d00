/*
 * Removes every double quote, then parses a DateTime in the current culture; failure gives
 * DateTime.MinValue, and null text throws at Replace.
 */
using System;

namespace MivaTro.Enterprise.Infrastructure.Expressions.Evaluators
{
	public class DateTimeEvaluator : TypedEvaluator<DateTime>
	{
		public override EvaluationType Type
		{
			get
			{
				return EvaluationType.DateTime;
			}
		}

		public override DateTime EvaluateText (string value)
		{
			DateTime result;

			if (!DateTime.TryParse(value.Replace(@"""", string.Empty), out result)) return Default;

			return result;
		}
	}
}
