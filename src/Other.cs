/*
 * Validates email and phone text with regular expressions; both checks return false instead of
 * throwing, so a null input counts as invalid.
 */
using System;
using System.Text.RegularExpressions;

namespace DorviVex.Mobile
	{
	public static class Other
		{
		public static bool CheckEmail(string email)
			{
			try
				{
				email = email.Trim ();

				if (string.IsNullOrEmpty (email))
					return false;
				return new Regex (@"^(([A-Za-z0-9]+_+)|([A-Za-z0-9]+\-+)|([A-Za-z0-9]+\.+)|([A-Za-z0-9]+\++))*[A-Za-z0-9]+@((\w+\-+)|(\w+\.))*\w{1,63}\.[a-zA-Z]{2,6}$")
					.IsMatch(email.ToUpper());
				}
			catch
				{
				return false;
				}
			}

        public static bool CheckPhoneNumber(string phoneNumber)
            {
            try
                {
                // Accepts an optional leading group such as "(+12)", then digits, spaces, dashes,
                // underscores and parentheses; an empty string also matches.
                return new Regex(@"^(\(?\+?[0-9]*\)?)?[0-9_\- \(\)]*$").IsMatch(phoneNumber);
                }
            catch
                {
                return false;
                }
            }


		}
	}
