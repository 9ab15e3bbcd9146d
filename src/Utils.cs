/*
 * Builds date-time bounds for months, years, days and Monday-to-Sunday weeks. Start bounds fall at
 * midnight, and end bounds at 23:59:59 with no milliseconds. The month and week helpers derive
 * both bounds from one shared method, GetMonthLimits or WeekRange.
 */
using System;
using System.Net.Sockets;

namespace DorviVex.Mobile
	{
	public class Utils
		{
		public static void GetMonthLimits (int year, int month, out DateTime start, out DateTime end)
			{
			start = new DateTime (year, month, 1, 0, 0, 0);
			// DaysInMonth picks the last day, so a leap-year February ends on the 29th; an invalid
			// month throws ArgumentOutOfRangeException.
			end = new DateTime (year, month, DateTime.DaysInMonth (year, month), 23, 59, 59);
			}

		public static DateTime StartOfMonth(int year, int month)
			{
			DateTime st, en;
			GetMonthLimits (year, month, out st, out en);
			return st;
			}

		public static DateTime EndOfMonth(int year, int month)
			{
			DateTime st, en;
			GetMonthLimits (year, month, out st, out en);
			return en;
			}

		public static DateTime StartOfYear(int year)
			{
			return new DateTime (year, 1, 1, 0, 0, 0);
			}

		public static DateTime EndOfYear(int year)
			{
			return new DateTime (year, 12, 31, 23, 59, 59);
			}


		public static DateTime StartOfDay (DateTime dt)
			{
			// The result's Kind is Unspecified, whatever dt's Kind was.
			return new DateTime (dt.Year, dt.Month, dt.Day, 0, 0, 0);
			}

		public static DateTime EndOfDay (DateTime dt)
			{
			return new DateTime (dt.Year, dt.Month, dt.Day, 23, 59, 59);
			}



        /// <summary>
        /// Creates a DateTIme for the beggining of the date (0:0:0)
        /// </summary>
        public static DateTime StartOfDate(DateTime dt)
			{
			return new DateTime (dt.Year, dt.Month, dt.Day, 0, 0, 0);
			}

        /// <summary>
        /// Creates a DateTIme for the end of the date (23:59:59)
        /// </summary>
        public static DateTime EndOfDate(DateTime dt)
			{
			return new DateTime (dt.Year, dt.Month, dt.Day, 23, 59, 59);
			}

        /// <summary>
        /// Used to compare default hotel date saved in HotelDates
        /// </summary>
        public static DateTime HotelDateStart(DateTime dt)
			{
			return new DateTime (dt.Year, dt.Month, dt.Day, 14, 00, 0);
			}

        /// <summary>
        /// Used to compare default hotel date saved in HotelDates
        /// </summary>
        public static DateTime HotelDateEnd(DateTime dt)
			{
			return new DateTime (dt.Year, dt.Month, dt.Day, 12, 00, 0);
			}

		public static DateTime[] WeekRange (DateTime date)
			{
			DateTime start;
			DateTime end;
			// DayOfWeek runs from Sunday 0 to Saturday 6, so Sunday is handled apart to make weeks
			// run Monday to Sunday.
			int currentDay = (int)date.DayOfWeek;

			if (date.DayOfWeek == DayOfWeek.Sunday) {
				start = date.AddDays (-6);
				end = date;
				}
			else
				{
				// E.g. a Wednesday (3): start = date − 2 days (Monday), end = date + 4 days
				// (Sunday).
				start = date.AddDays (1 - currentDay);
				end = date.AddDays (7 - currentDay);
				}

			return new DateTime [] {StartOfDate (start), EndOfDate (end)};
			}

		public static DateTime StartOfWeek (DateTime date)
			{
			return WeekRange (date) [0];
			}

		public static DateTime EndOfWeek (DateTime date)
			{
			return WeekRange (date) [1];
			}



		public static DateTime StartOfPrevWeek(DateTime date) 
			{
			// Stepping back 7 days lands in the previous Monday-to-Sunday week for every weekday,
			// Sunday included.
			return WeekRange (date.AddDays (-7)) [0];
			}

		public static DateTime EndOfPrevWeek (DateTime date)
			{
			return WeekRange (date.AddDays (-7)) [1];
			}

		}
	}
