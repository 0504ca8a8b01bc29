/*
 * Holds a recurring schedule with its extra mail and export settings. It finds the next run date
 * by stepping forward one day at a time until isNextTreamentDate accepts a candidate.
 */
namespace obsario.Model.Models
{
    using System;
    using System.Collections.Generic;

    public class SchedulingInfo
    {
        public string Frequence { get; set; }
        public short DayNumber { get; set; }
        public short? MonthNumber { get; set; }
        public List<string> AdditionnalMails { get; set; }
        public string AdditionnalMailsCulture { get; set; }
        public string FtpExportCulture { get; set; }
        public string FtpMailNotification { get; set; }

        /// <summary>
        /// Returns the first date strictly after today that matches the schedule, so a schedule
        /// falling on today yields its next occurrence instead. An unrecognised Frequence never
        /// matches and an InvalidOperationException is thrown.
        /// </summary>
        public DateTime GetCalculateNextTreamentDate()
        {
            DateTime toDate = DateTime.Today;
            // The search is bounded at one year and a day ahead. Any pattern that can match recurs
            // within that span, so reaching the bound means none ever will.
            DateTime lastCandidate = toDate.AddYears(1).AddDays(1);
            while (!this.isNextTreamentDate(toDate = toDate.AddDays(1)))
            {
                if (toDate >= lastCandidate)
                    throw new InvalidOperationException("The schedule does not match any date.");
            }

            return toDate;
        }

        private bool isNextTreamentDate(DateTime date)
        {
            short dayNumber = this.DayNumber;
            // Clamping lets day 31 match the 30th of a 30-day month and the 28th or 29th of
            // February.
            int lastDayInMonth = DateTime.DaysInMonth(date.Year, date.Month);
            if (dayNumber > lastDayInMonth)
            {
                dayNumber = (short)lastDayInMonth;
            }

            switch (this.Frequence)
            {
                case "Weekly":
                    // Weekly uses the unclamped DayNumber. DayOfWeek numbers Sunday as 0, so 7 is
                    // mapped to 0 and 1 through 7 run Monday through Sunday.
                    short dayNumberForSchedulePattern = this.DayNumber;
                    if (this.DayNumber == 7)
                        dayNumberForSchedulePattern = 0;

                    return (int)date.DayOfWeek == dayNumberForSchedulePattern;

                case "Monthly":
                    return date.Day == dayNumber;

                case "Quarterly":
                    if (date.Day == dayNumber)
                    {
                        // Quarterly needs MonthNumber. A null value throws
                        // InvalidOperationException on the first day whose number matches.
                        return this.isQuarterlyMonth(date.Month, this.MonthNumber.Value);
                    }
                    break;

                case "Yearly":
                    // A null MonthNumber compares unequal, so a Yearly schedule without a month
                    // never matches and the search ends by throwing.
                    return date.Day == dayNumber && date.Month == this.MonthNumber;

                default:
                    return false;
            }
            return false;
        }

        private bool isQuarterlyMonth(int monthNumber, int quarterly)
        {
            // MonthNumber picks the month within each quarter. For example, 2 requires (m-1)%3 ==
            // 1, which holds for months 2, 5, 8 and 11. Values above 3 never match.
            if ((monthNumber - 1) % 3 == quarterly - 1)
            {
                return true;
            }
            return false;
        }
    }
}
