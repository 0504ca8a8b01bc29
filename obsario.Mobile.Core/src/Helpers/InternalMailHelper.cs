/*
 * Builds display text for internal mail conversations about an expense. Summarize composes the
 * closure note, report title and expense line from translations. PresentDate shows a date as
 * today, yesterday or a formatted date, counted from the day the helper was created.
 */
using System;
using obsario.common.Helpers;
using obsario.Manager;
using obsario.Model;
using obsario.Provider;
using obsario.Resources;

namespace obsario.Mobile.Core.Helpers
{
    public class InternalMailHelper
    {
        readonly ConnectedUser connectedUser;
        readonly ITranslationProvider tradProvider;
        readonly IAppManager appManager;

        /// <summary>
        /// Captured once at construction, so PresentDate measures against this day even if the
        /// instance is still in use after midnight.
        /// </summary>
        readonly DateTime today = DateTime.Today;

        public InternalMailHelper(ConnectedUser connectedUser, ITranslationProvider tradProvider, IAppManager appManager)
        {
            this.connectedUser = connectedUser;
            this.tradProvider = tradProvider;
            this.appManager = appManager;
        }

        public (string closureInfo, string title, string expenseDescription) Summarize(InternalMailConversationDisplayModel conversation, InternalMailExpenseModel expense, DateFormatModel dateFormat)
        {
            var categTranslation = tradProvider.GetUserTranslation(expense.CategoryTradCode, connectedUser.Culture, connectedUser.AccountID);
            var reportTypeTranslation = expense.ReportTypeTradCode == null
                ? appManager.Translate("EXPENSE_REPORT", connectedUser.Culture)
                : tradProvider.GetUserTranslation(expense.ReportTypeTradCode, connectedUser.Culture, connectedUser.AccountID);

            var closureInfoSmall = conversation.ClosureDate.HasValue
                ? string.Format(MobileStrings.INTERNAL_MAIL_CONVERSATION_CLOSURE_INFORMATIONS_SHORT, conversation.ClosureDate.Value.ToString(dateFormat.FormatLong))
                : null;

            // The translated prefix and the report number are joined with no space; the title then
            // reads report type, this name, " - " and the report's own name.
            var reportName = appManager.Translate("EXPENSE_REPORT_ID") + expense.ReportNumber.ToString();
            var expenseReportTitle = $"{reportTypeTranslation} {reportName} - {expense.ReportName}";
            // A blank or whitespace description is left out together with its separator: Reference
            // "R1" and category "Taxi" give "R1 - Taxi" rather than "R1 - Taxi - ".
            var expenseDescription = string.IsNullOrWhiteSpace(expense.Description)
                ? $"{expense.Reference} - {categTranslation}"
                : $"{expense.Reference} - {categTranslation} - {expense.Description}";

            return (closureInfoSmall, expenseReportTitle, expenseDescription);
        }

        public string PresentDate(DateTime d, string dateFormat)
        {
            // Both sides are midnights, so the difference is whole days: a time late on the
            // previous day gives 1 and "yesterday". Future dates give negative values and, like
            // two or more days back, fall to the formatted date.
            var days = (today - d.Date).TotalDays;
            return days switch
            {
                0 => appManager.Translate("TODAY"),
                1 => appManager.Translate("PERIOD_YESTERDAY"),
                _ => StringHelper.CapitalizeFirstLetter(d.ToString(dateFormat), false)
            };
        }
    }
}
