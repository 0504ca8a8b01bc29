/*
 * An optional start and end with inclusive bounds, where a missing bound leaves that side open. It
 * tests whether a single date, or another range, lies within it.
 */
using System;

namespace obsario.Model.Models
{
    public class DateTimeRange
    {
        public DateTime? Start;
        public DateTime? End;

        public DateTimeRange() { }

        public DateTimeRange(DateTime? start, DateTime? end)
        {
            Start = start;
            End = end;
        }

        /// <summary>
        /// Both bounds are inclusive. With only Start set to day 10, day 9 is out and day 10 is in.
        /// With neither bound set, every date is in.
        /// </summary>
        public bool IsInRange(DateTime date)
        {
            if (Start.HasValue && End.HasValue)
            {
                return date >= Start.Value && date <= End.Value;
            }
            if (Start.HasValue && !End.HasValue)
            {
                return date >= Start.Value;
            }
            if (!Start.HasValue && End.HasValue)
            {
                return date <= End.Value;
            }
            return true;
        }

        /// <summary>
        /// A period with both ends must fit wholly inside, so days 5 to 12 fail a range of days 1
        /// to 10. A period with only one end checks just that end. A period with no ends always
        /// passes.
        /// </summary>
        public bool IsInRange(DateTimeRange period)
        {
            if (period.Start.HasValue && period.End.HasValue)
            {
                return IsInRange(period.Start.Value) && IsInRange(period.End.Value);
            }
            if (period.Start.HasValue && !period.End.HasValue)
            {
                return IsInRange(period.Start.Value);
            }
            if (!period.Start.HasValue && period.End.HasValue)
            {
                return IsInRange(period.End.Value);
            }
            return true;
        }
    }
}
