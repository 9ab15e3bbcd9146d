/*
 * Validates and builds identifier strings whose last digit is a weighted checksum, and tidies
 * company names. Check and CheckCNP multiply digits by weights read from a fixed digit string,
 * reduce the sum mod 11 and compare the result with the last digit. GenerateCNP computes that
 * digit the same way and appends it. Check relies on Reverse, and AdjustNameForAccountName on
 * RO_AdjustCompanyNameRemoveSC.
 */
using System;
using System.Linq;
using System.Globalization;

namespace DorviVex.Mobile
	{
	public static class CIF_RO
		{
		/// <summary>
		/// Check RO CIF
		/// </summary>
		public static bool Check(string cif)
			{
			try
				{
				cif = cif.ToLower ();
				if (cif.StartsWith ("ro"))
					cif = cif.Substring (2);


				// The cap of 10 keeps revControlString[i - 1] within its 9 weights; null input
				// throws, and the catch returns false.
				if (cif.Length > 10 || cif.Length == 0)
					return false;
				foreach (char ch in cif)
					if (ch < '0' || ch > '9')
						return false;

				string controlString = "753217532";
				string revControlString = Reverse (controlString);
				// Reversing puts the check digit at index 0; e.g. "19": revCif "91", 1 × 2 = 2,
				// then 2 × 10 % 11 = 9, which equals the check digit 9, so true.
				string revCif = Reverse (cif);

				int firstDigit = int.Parse (revCif[0].ToString ());
				int result = 0;

				for (int i = 1; i < revCif.Length; i++)
					result += int.Parse (revCif[i].ToString ()) * int.Parse (revControlString[i - 1].ToString ());

				result *= 10; // multiply by 10;
				result %= 11; // divide by 11 modulu

				if (result == 10)
					result = 0;

				return result == firstDigit;
				}
			catch
				{
				return false;
				}
			}

		/// <summary>
		/// Generate a RO CNP (Personal Numeric Code)
		/// </summary>
		public static string GenerateCNP(char prefix, int year, int month, int day, int jud, int nr)
			{
			// year needs at least three digits or Substring throws; a four-digit year keeps its
			// last two digits.
			string result = prefix.ToString() + year.ToString().Substring(2, 2) + month.ToString("00") + day.ToString("00") + 
				jud.ToString("00") + nr.ToString("000");
			int s = 0;
			string controlString = "279146358279";
			for (int i = 0; i < 12; i++)
				s += int.Parse(result[i].ToString()) * int.Parse(controlString[i].ToString());
			// A remainder of 10 becomes 1 so the check stays a single digit.
			s %= 11;
			if (s == 10)
				s = 1;

			result += s.ToString();
			return result;
			}

		/// <summary>
		/// Check a RO CNP (Personal Numeric Code)
		/// </summary>
		public static bool CheckCNP(string cnp)
			{
			try
				{
				if (cnp.Length != 13)
					return false;
				if (cnp[0] < '1' || cnp[0] > '8')
					if (cnp[0] != '9')
						return false;

				// Used only for its exception: an impossible date such as month 13 throws and ends
				// as false.
				DateTime.ParseExact(
					string.Format("{0}/{1}/{2}",
						cnp.Substring(1, 2), cnp.Substring(3, 2), cnp.Substring(5, 2)),
					"yy/MM/dd", CultureInfo.InvariantCulture);


				// control digit
				int s = 0;
				string controlString = "279146358279";
				for (int i = 0; i < 12; i++)
					s += int.Parse(cnp[i].ToString()) * int.Parse(controlString[i].ToString());
				s %= 11;
				if (s == 10)
					s = 1;

				return int.Parse(cnp[12].ToString()) == s;
				}
			catch 
				{
				return false;
				}
			}





		public static string Reverse(string s)
			{
			string Result = "";
			foreach (char ch in s)
				Result = Result.Insert(0, ch.ToString());
			return Result;
			}





		public static string RO_AdjustCompanyName(string companyName)
			{
			string companyNameLower = companyName.ToLower();
			foreach (var key in new string[] { "sc ", "s.c ", "s.c. ", "sc. " }) {
				// Matches on the lowercase copy but cuts the original, keeping its casing; "S.C. "
				// is added either way, e.g. "sc Alfa" → "S.C. Alfa".
				if (companyNameLower.StartsWith(key)) {
					companyName = companyName.Substring(key.Length).Trim();
					break;
				}
			}
			// ensure SC is capital
			companyName = "S.C. " + companyName;

			return companyName;
			}


		// Remove the SC prefix from the company name
		public static string RO_AdjustCompanyNameRemoveSC(string companyName)
			{
			string companyNameLower = companyName.ToLower ();
			foreach (var key in new string[] { "sc ", "s.c ", "s.c. ", "sc. ", }) {
				if (companyNameLower.StartsWith (key)) {
					companyName = companyName.Substring (key.Length).Trim ();
					break;
					}
				}
			return companyName;
			}

		public static string AdjustNameForAccountName(string companyName)
			{
			string companyNameNoSC = RO_AdjustCompanyNameRemoveSC (companyName);

			string result = "";
			foreach (var ch in companyNameNoSC)
				if (char.IsLetter (ch)) result += ch.ToString ();

			// E.g. "SC Alfa-Beta S.R.L." → "AlfaBetaSRL" → "AlfaBeta".
			if (result.ToUpper ().EndsWith ("SRL"))
				result = result.Substring (0, result.Length - 3);

			return result;
			}
		}
	}
