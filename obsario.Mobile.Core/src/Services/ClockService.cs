/*
 * Supplies current device times and converts timestamps to Central European time. The zone is
 * resolved once, with a fixed-offset fallback.
 */
using System;
using obsario.Model.Services;

namespace obsario.Mobile.Core.Services
{
    /// <summary>
    /// The device clock.
    /// </summary>
    public class ClockService : IClockService
    {
        /// <summary>
        /// Resolved once when the type initializes and shared by all instances.
        /// </summary>
        private static readonly TimeZoneInfo cet = findCet();

        /// <summary>
        /// The default kind is Unspecified, so callers must ask for Utc to get UTC-labelled values.
        /// </summary>
        public DateTime GetUtcNow(DateTimeKind kind = DateTimeKind.Unspecified)
            => DateTime.SpecifyKind(DateTime.UtcNow, kind);

        public DateTime GetNow() => DateTime.Now;

        public DateTime GetToday() => DateTime.Today;

        /// <summary>
        /// A timestamp of unspecified kind is taken as UTC.
        /// </summary>
        public DateTime ToCet(DateTime messageTimestamp)
        {
            // Local times are converted to UTC; Utc and Unspecified values are only relabelled,
            // not shifted. Example: 12:00 in July becomes 14:00 through Europe/Paris.
            var utc = messageTimestamp.Kind == DateTimeKind.Local ? messageTimestamp.ToUniversalTime() : DateTime.SpecifyKind(messageTimestamp, DateTimeKind.Utc);
            return TimeZoneInfo.ConvertTimeFromUtc(utc, cet);
        }

        private static TimeZoneInfo findCet()
        {
            // Tries the IANA id first, then the Windows id, so the lookup works on either kind of
            // system.
            foreach (var id in new[] { "Europe/Paris", "Central European Standard Time" })
            {
                if (TimeZoneInfo.TryFindSystemTimeZoneById(id, out var zone))
                    return zone;
            }
            // The fallback is fixed at +1 hour with no daylight saving, so summer times come out
            // one hour behind Paris time.
            return TimeZoneInfo.CreateCustomTimeZone("CET", TimeSpan.FromHours(1), "CET", "CET");
        }
    }
}
