/*
 * String helpers for cutting text to a fixed width and for giving a day-month date a year.
 */
using System;
using System.Globalization;

namespace FareBuilder
{
    public static class MyExtensions
    {
        public static string Left(this string str, int length)
        {
            // A length past the end or a negative length returns the whole string, and a null str
            // throws.
            if (str.Length < length || length < 0) return str;
            return str.Substring(0, length);
        }

        public static string Right(this string str, int length)
        {
            if (str.Length < length || length < 0) return str;
            // "ABCDE".Right(2) gives "DE".
            return str.Substring(str.Length - length, length);
        }

        public static string addYear(this string dateString)
        {
            try
            {
                DateTime dateValue = DateTime.ParseExact(dateString, "ddMMM", CultureInfo.InvariantCulture);
                // The parsed date takes the current year, and a day already passed rolls on to
                // next year, while today stays in this year. Any text that does not parse returns
                // "ERROR".
                if (dateValue.Date < DateTime.Now.Date)
                    dateValue = dateValue.AddYears(1);
                return dateValue.ToString("ddMMMyy", CultureInfo.InvariantCulture).ToUpper();
            }
            catch
            {
                return "ERROR";
            }
        }
    }
}
