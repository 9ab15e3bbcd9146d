using System;


namespace DorviVex.Mobile
	{
	public static class MathFunctions
		{
		public static bool UseExcelRound { get; set; }

		/// <summary>
		/// Round the number
		/// </summary>
		public static decimal Round(decimal v, int decimalPoints)
			{
			// The default is banker's rounding (to even): 2.5 becomes 2 unless UseExcelRound is
			// set, in which case it becomes 3.
			if (UseExcelRound)
				return Math.Round(v, decimalPoints, MidpointRounding.AwayFromZero);
			else
				return Math.Round(v, decimalPoints);
			}

		static MathFunctions()
			{
			UseExcelRound = false;
			}

		/// <summary>
		/// Calculate procent. Return -666 if fullammount is 0
		/// </summary>
		public static decimal CalcPercentOf(decimal fullAmmount, decimal sum)
			{
			// -666 is a sentinel value, not a real percent, so check for it before doing any
			// arithmetic with the result.
			if (fullAmmount == 0)
				return -666;
			return sum * 100 / fullAmmount;
			}

		/// <summary>
		/// Calculate Procent. Return 0 if fullAmmount is 0.
		/// Use this for display only.
		/// </summary>
		public static decimal CalcPercentOf0R(decimal fullAmmount, decimal sum)
			{
			if (fullAmmount == 0)
				return 0;
			return sum * 100 / fullAmmount;
			}
		}
	}
