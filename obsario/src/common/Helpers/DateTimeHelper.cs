using System;
using System.Globalization;

namespace obsario.common.Helpers
{
    public static class DateTimeHelper
    {
        /// <summary>
        /// Midnight of the first day of the week holding date, the week starting on startOfWeek.
        /// </summary>
        public static DateTime StartOfWeek(DateTime date, DayOfWeek startOfWeek)
        {
            var diff = (7 + (date.DayOfWeek - startOfWeek)) % 7;
            return date.Date.AddDays(-diff);
        }

        /// <summary>
        /// ISO 8601 week number of the date.
        /// </summary>
        public static int Week(DateTime date) => ISOWeek.GetWeekOfYear(date);
    }
}
