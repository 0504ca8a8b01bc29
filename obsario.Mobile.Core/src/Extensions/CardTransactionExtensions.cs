/*
 * Answers display questions about a card transaction: whether it is tied to an expense, whether it
 * still needs justification, whether the bank stopped it, which localized label fits its bank
 * status, whether its expense report is open, and how to print its received date. The checks
 * compare the raw status strings and codes on the item, so they rely on exact spelling and case.
 */
using System;
using obsario.common.Helpers;
using obsario.Model;
using obsario.Provider;
using obsario.Resources;
using MvvmCross;

namespace obsario.Mobile.Core.Extensions
{
    public static class CardTransactionExtensions
    {
        public static bool IsLinkedToExpense(this CardTransactionItem transactionItem)
        {
            // A lifted comparison with a null ExpenseId gives false, so a missing id counts as not
            // linked.
            return transactionItem.ExpenseId > 0;
        }

        public static bool IsNotLinkedToExpense(this CardTransactionItem transactionItem)
        {
            return transactionItem.ExpenseId == null || transactionItem.ExpenseId == 0;
        }

        public static bool IsJustified(this CardTransactionItem transactionItem)
        {
            return transactionItem.JustificationStatus == "Justified";
        }

        public static bool NeedJustification(this CardTransactionItem transactionItem)
        {
            return transactionItem.JustificationStatus == "NoExpense"
                   || transactionItem.JustificationStatus == "NotJustified";
        }

        public static bool IsAborted(this CardTransactionItem transactionItem)
        {
            // Refused, Expired, Cancelled and Error count as aborted; any other status, including
            // null, does not.
            switch (transactionItem.Status)
            {
                case "Refused":
                case "Expired":
                case "Cancelled":
                case "Error":
                    return true;
                default:
                    return false;
            }
        }

        public static string BankStatus(this CardTransactionItem transactionItem)
        {
            switch (transactionItem.Status)
            {
                case "Refused":
                    return obsarioApp.STATUS_TRANSACTION_REFUSED;
                case "Expired":
                    return obsarioApp.STATUS_TRANSACTION_EXPIRED;
                case "Error":
                    return obsarioApp.STATUS_TRANSACTION_ERROR;
                case "Cancelled":
                    return obsarioApp.STATUS_TRANSACTION_CANCELLED;
                case "Captured":
                    return obsarioApp.STATUS_TRANSACTION_CAPTURED;
                case "Authorised":
                    return obsarioApp.STATUS_TRANSACTION_AUTHORISED;
                case "AuthAdjustmentAuthorised":
                    return obsarioApp.STATUS_TRANSACTION_AUTHADJUSTMENTAUTHORISED;
                case "Refunded":
                    return obsarioApp.STATUS_TRANSACTION_REFUNDED;
                case "CaptureReversed":
                    return obsarioApp.STATUS_TRANSACTION_CAPTUREREVERSED;
                // An unknown or null status gives null, so no label is shown.
                default:
                    return null;
            }
        }

        public static bool IsExpenseReportOpen(this CardTransactionItem transactionItem)
        {
            // A missing status code counts as 0, so only a code of exactly 10 means open.
            return transactionItem.ExpenseReportActualStatusCode.GetValueOrDefault() == 10;
        }

        public static bool IsExpenseReportNotOpen(this CardTransactionItem transactionItem)
        {
            return transactionItem.ExpenseReportActualStatusCode.GetValueOrDefault() != 10;
        }

        public static string TransactionDate(this CardTransactionItem transactionItem, DateFormatModel dateFormat)
        {
            var date = "-";

            if (transactionItem.ReceivedDate.HasValue)
            {
                // Hours are not padded and minutes are padded to two digits, so 9:05 fills the
                // template with 9 and 05.
                var time = MobileStrings.HOURS_MINUTES_FORMAT
                    .Replace("{{hours}}", transactionItem.ReceivedDate.Value.Hour.ToString())
                    .Replace("{{minutes}}", transactionItem.ReceivedDate.Value.Minute.ToString("D2"));

                var day = transactionItem.ReceivedDate.Value.Date;
                var formatedDay = day.ToString(dateFormat.FormatLong);

                // The date words for today and yesterday replace the formatted day, compared
                // against the device's local date.
                if (day == DateTime.Today.Date)
                {
                    formatedDay = obsarioApp.PERIOD_TODAY;
                }
                else if (day.AddDays(1).Date == DateTime.Today.Date)
                {
                    formatedDay = obsarioApp.PERIOD_YESTERDAY;
                }

                // For example, a transaction received yesterday at 9:05 gives the yesterday label,
                // a comma, then the time text, with the first letter capitalized.
                date = StringHelper.CapitalizeFirstLetter(formatedDay + ", " + time, false);
            }

            return date;
        }
    }
}
