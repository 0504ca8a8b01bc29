/*
 * Describes a received balance account report file: the external account holder and balance
 * account ids, the file name, an optional content stream and the creation date. ReportEndDate and
 * ExtractCurrentReportDate each read a date from the file name, using two different CAMT053 naming
 * patterns. Both go through the same private helper, which falls back to the creation date when
 * the name does not match.
 */
using obsario.Attributes;
using System;
using System.IO;
using System.Text.RegularExpressions;

namespace obsario.Model
{
    [SkipTypeScriptGeneration]
    public class BalanceAccountReportEventReceived
    {
        /// <summary>
        /// Returned by the date helpers whenever the file name does not match the expected pattern.
        /// </summary>
        private readonly DateTime creationDate;

        public BalanceAccountReportEventReceived(string externalAccountHolderId, string externalBalanceAccountId, DateTime creationDate, string fileName)
        {
            ExternalAccountHolderId = externalAccountHolderId;
            ExternalBalanceAccountId = externalBalanceAccountId;
            FileName = fileName;
            this.creationDate = creationDate;
        }

        public string ExternalAccountHolderId { get; }
        public string ExternalBalanceAccountId { get; }
        /// <summary>
        /// The only settable property, so the content can be attached after the event is
        /// constructed.
        /// </summary>
        public Stream FileContent { get; set; }
        public string FileName { get; }

        public DateTime ReportEndDate()
        {
            // Here a numeric segment comes before the 8-digit year-month-day block, and 6 more
            // digits follow that block before the final word segment.
            return extractCurrentReportDate(@"^CAMT053_\w+_\d+_(?<year>\d{4})(?<month>\d{2})(?<day>\d{2})\d{6}_\w+.xml$");
        }

        public DateTime ExtractCurrentReportDate()
        {
            // Here the 8-digit date follows the first word segment directly, followed by its 6
            // digits and then a separate 14-digit block.
            return extractCurrentReportDate(@"^CAMT053_\w+_(?<year>\d{4})(?<month>\d{2})(?<day>\d{2})\d{6}_\d{14}_\w+.xml$");
        }

        private DateTime extractCurrentReportDate(string regex)
        {
            // Regex.Match throws ArgumentNullException if FileName is null, so that case does not
            // reach the fallback.
            var match = Regex.Match(FileName, regex);
            if (!match.Success)
            {
                return creationDate;
            }

            // The result is at midnight. Digits that form an impossible date, such as month 13,
            // make the DateTime constructor throw ArgumentOutOfRangeException instead of returning
            // the fallback.
            return new DateTime(
                Convert.ToInt32(match.Groups["year"].Value),
                Convert.ToInt32(match.Groups["month"].Value),
                Convert.ToInt32(match.Groups["day"].Value));
        }
    }
}
