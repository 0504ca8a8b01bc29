/*
 * Extends DateTime to return midnight of the most recent given weekday on or before a date.
 */
using System;

namespace obsario.Manager
{
    public static class DateTimeExtensions
    {
        public static DateTime StartOfWeek(this DateTime dt, DayOfWeek startOfWeek)
        {
            int diff = (int)dt.DayOfWeek - (int)startOfWeek;
            if (diff < 0)
            {
                // Wraps a negative gap into the previous week, e.g. Sunday(0) minus Monday(1)
                // gives -1, then 6.
                diff += 7;
            }

            return dt.AddDays(-1 * diff).Date;
        }
    }
}
