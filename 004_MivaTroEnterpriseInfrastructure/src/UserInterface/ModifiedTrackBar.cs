/*
 * A TrackBar whose Minimum, Maximum, TickFrequency and Value are decimals, stored in the integer
 * base properties multiplied by 10 to the power of DecimalPlaces. With 2 places, 1.25 is stored as
 * 125 and read back as 1.25.
 */
namespace MivaTro.Enterprise.Infrastructure.UserInterface
{
	using System;
	using System.Windows.Forms;

	public class ModifiedTrackBar : NoFocusTrackBar
	{
		#region Private Fields

		private int decimalPlaces;

		#endregion Private Fields

		#region Public Constructors

		public ModifiedTrackBar()
		{
			Increment = 1M;
		}

		#endregion Public Constructors

		#region Public Properties

		public int DecimalPlaces
		{
			get
			{
				return decimalPlaces;
			}
			// The decimal values are read under the old scale and written back under the new one,
			// so 1.5 at one place (stored as 15) becomes 150 at two places.
			set
			{
				decimal maximum = Maximum;
				decimal minimum = Minimum;
				decimal currentValue = Value;
				decimal tickFrequency = TickFrequency;

				decimalPlaces = value;

				Maximum = maximum;
				Minimum = minimum;
				Value = currentValue;
				TickFrequency = tickFrequency;
			}
		}

		public decimal Increment { get; set; }

		public decimal Maximum
		{
			get
			{
				return (decimal)base.Maximum / Multiplier;
			}
			set
			{
				base.Maximum = (int)(value * Multiplier);
			}
		}

		public decimal Minimum
		{
			get
			{
				return (decimal)base.Minimum / Multiplier;
			}
			set
			{
				base.Minimum = (int)(value * Multiplier);
			}
		}

		public decimal TickFrequency
		{
			get
			{
				return (decimal)base.TickFrequency / Multiplier;
			}
			set
			{
				base.TickFrequency = (int)(value * Multiplier);
			}
		}

		public decimal Value
		{
			get
			{
				return (decimal)base.Value / Multiplier;
			}
			set
			{
				// The int cast truncates: at one place, 1.27 is stored as 12 and reads back as
				// 1.2.
				base.Value = (int)(value * Multiplier);
			}
		}

		private int Multiplier
		{
			get
			{
				return (int)Math.Pow(10, DecimalPlaces);
			}
		}

		#endregion Public Properties
	}
}
