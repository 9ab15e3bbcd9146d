using System;

namespace DorviVex.Mobile
	{/// <summary>
	/// IBAN check using module97.
	/// </summary>

	public static class IBAN
		{
		// str mod nr
		private static int strmod(string strnr, int divisor)
			{
			// Computes strnr mod divisor digit by digit, so numbers too long for int can be handled.
			// strnr must contain digits only, or Convert throws.
			int lastnr = 0;
			string prefix = "";
			bool exceeded = false;
			while ((exceeded == false) && (lastnr < strnr.Length))
				{
				prefix += strnr[lastnr++].ToString();
				if (Convert.ToInt32(prefix) > divisor)
					exceeded = true;
				}
			// If the whole string never grows larger than divisor, its own value gives the remainder;
			// e.g. "5" mod 97 gives 5.
			if (exceeded == false)
				return Convert.ToInt32(prefix) % divisor;
			int i = Convert.ToInt32(prefix) % divisor;
			for (; lastnr < strnr.Length; lastnr++)
				{
				i = Convert.ToInt32(
					i.ToString() + strnr[lastnr].ToString()) % divisor;
				}
			return i;
			}

		// str mod 97
		private static int strmod97(string strnr)
			{
			return strmod(strnr, 97);
			}

		// IBAN check
		public static bool Check(string iban)
			{
			if (iban == null)
				throw new ArgumentNullException("iban");

			// replace spaces and check for ASCII digits and letters
			iban = iban.Replace(" ", "").ToUpperInvariant();
			// Length is checked after spaces are removed; 34 is the upper bound used for an IBAN.
			if (iban.Length < 8 || iban.Length > 34)
				return false;
			foreach (char c in iban)
				if (!(c >= '0' && c <= '9') && !(c >= 'A' && c <= 'Z'))
					return false;

			// move first 4 letters to end of iban
			iban = iban.Substring(4) + iban.Substring(0, 4);

			// split iban to digits and letters equivalent
			// for letter A subsitute 10, for B substitute 11 and so on
			// separate to pair the letters sequentially
			string s = "";
			foreach (char c in iban)
				if (char.IsLetter(c))
					s += (c - 'A' + 10).ToString();
				else
					s += c.ToString();
			// now make module97
			return strmod97(s) == 1;
			}

		public static bool CheckEx(string iban, string bic)
			{
			if (!Check(iban))
				return false;
			// Compares characters 5 to 8 of the compacted IBAN, the bank code, with the first four of bic. A null bic throws.
			return bic.ToUpperInvariant().StartsWith(iban.Replace(" ", "").ToUpperInvariant().Substring(4, 4), StringComparison.Ordinal);
			}

		/// <summary>
		/// Groups in blocks of four, e.g. "RO49AAAA1B31" becomes "RO49 AAAA 1B31", with the
		/// trailing space trimmed.
		/// </summary>
		public static string Format(string iban)
			{
			string clear = iban.Replace (" ", "").ToUpperInvariant ();
			string result = "";
			for (int i = 0; i < clear.Length; i++)
				{
				result += clear[i].ToString ();
				if ((i + 1) % 4 == 0)
					result += " ";
				}
			return result.Trim ();
			}
		}
	}
