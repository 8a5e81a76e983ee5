/*
 * Formats dates for news and events and handles event-month keys of the form "yyyy.MM" with an
 * optional "|count" suffix. AsEventMonth builds these keys, ParsEventMonth reads them back,
 * EventMonthToUserString turns them into month-name text and EqualsEventMonth compares their first
 * seven characters. Day and month names follow the current culture.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Elnono.MemberPortal.Core.Models
{
    public static class DateFormatter
    {
        public static string AsNewsDate(DateTime date)
        {
            var dayOfWeek = CultureInfo.CurrentCulture.DateTimeFormat.GetDayName(date.DayOfWeek);
            return String.Format("{0}, {1}", dayOfWeek, date.ToString("d"));
        }

        public static string AsShortDayOfWeek(DateTime date)
        {
            return CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedDayName(date.DayOfWeek);
        }

        public static string AsEventMonth(this DateTime date)
        {
            return date.ToString("yyyy.MM");
        }

        public static string AsEventMonth(this DateTime date, int count)
        {
            // The count follows a pipe: a count of 4 gives "yyyy.MM|4".
            return string.Format("{0:yyyy.MM}|{1}", date, count);
        }

        public static bool ParsEventMonth(string value, out int year, out int month)
        {
            int c;
            return ParsEventMonth(value, out year, out month, out c);
        }


        /// <summary>
        /// All outs are zeroed first, so a false result leaves year, month and count at 0. The
        /// regex needs four year digits, a dot, a one- or two-digit month and an optional pipe with
        /// digits. Group 4 holds that count, so without the suffix count stays 0.
        /// </summary>
        public static bool ParsEventMonth(string value, out int year, out int month, out int count)
        {
            count = 0;
            year = 0;
            month = 0;
            if (String.IsNullOrEmpty(value))
            {
                return false;
            }


            var regex = new Regex(@"^([0-9]{4})\.([0-9]{1,2})(\|([0-9]{1,}))?$");
            var match = regex.Match(value);

            if (!match.Success)
            {
                return false;
            }

            
            year = Int32.Parse(match.Groups[1].Value);
            month = Int32.Parse(match.Groups[2].Value);

            if (!string.IsNullOrEmpty(match.Groups[4].Value))
            {
                count = Int32.Parse(match.Groups[4].Value);
            }
            
            return true;
        }

        public static string EventMonthToUserString(string str, bool includeCount = false)
        {
            int year, month, count;
            if (!ParsEventMonth(str, out year, out month, out count))
            {
                return str;
            }

            // A month the regex accepts but that lies outside 1 to 12, such as 0 or 13, makes the
            // DateTime constructor throw ArgumentOutOfRangeException.
            var date = new DateTime(year, month, 1);
            return includeCount ? String.Format("{0:MMMM yyyy} ({1})", date, count) : date.ToString("MMMM yyyy");
        }

        public static bool EqualsEventMonth(string s, string value)
        {
            // Seven characters is the length of "yyyy.MM" with a two-digit month. Shorter or empty
            // strings never match, so a key with a one-digit month never equals anything.
            if (String.IsNullOrEmpty(s) || s.Length < 7 || String.IsNullOrEmpty(value) || value.Length < 7)
            {
                return false;
            }

            for (var i = 0; i < 7; i++)
            {
                if (s[i] != value[i])
                {
                    return false;
                }
            }

            return true;
        }
        
    }
}
