/*
 * Push notification type names for the mobile app, covering expense report and mission order
 * approvals, expense changes, internal mail, card issuing and budgets. Each constant is set with
 * nameof, so its value is exactly its own identifier. Renaming a constant therefore changes its
 * string value, and any code that matches on the old string stops matching.
 */
using System.Diagnostics.CodeAnalysis;

namespace obsario.Model.Models.PushNotifications
{
    [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1310:Field should not contain underscores", Justification = "Extend from string")]
    public static class MobilePushNotificationType
    {
        /// <summary>
        /// The value is the string "ExpenseReportApprovalNeeded"; every member follows this same
        /// pattern.
        /// </summary>
        public const string ExpenseReportApprovalNeeded = nameof(ExpenseReportApprovalNeeded);

        public const string MissionOrderApprovalNeeded = nameof(MissionOrderApprovalNeeded);

        public const string ExpenseReportPaymentApproved = nameof(ExpenseReportPaymentApproved);

        public const string ExpenseReportApprovalTransfered = nameof(ExpenseReportApprovalTransfered);

        public const string MissionOrderApprovalTransfered = nameof(MissionOrderApprovalTransfered);

        public const string ExpenseReportApprovalRejected = nameof(ExpenseReportApprovalRejected);

        public const string MissionOrderApprovalRejected = nameof(MissionOrderApprovalRejected);

        public const string ExpenseCreatedInValidation = nameof(ExpenseCreatedInValidation);

        public const string ReportTitleModified = nameof(ReportTitleModified);

        public const string ExpenseModified = nameof(ExpenseModified);

        public const string ExpenseDeleted = nameof(ExpenseDeleted);

        public const string InternalMailNewConversationStarted = nameof(InternalMailNewConversationStarted);

        public const string InternalMailConversationClosed = nameof(InternalMailConversationClosed);

        public const string InternalMailNewMessageReceived = nameof(InternalMailNewMessageReceived);

        public const string InternalMailExpenseOwnerAnswered = nameof(InternalMailExpenseOwnerAnswered);

        /// <summary>
        /// Card issuing entries cover payment received or refused, limit increase requests and
        /// their handling, and alerts from unjustified-transaction rules.
        /// </summary>
        public const string CardIssuingPaymentReceived = nameof(CardIssuingPaymentReceived);

        public const string CardIssuingPaymentRefused = nameof(CardIssuingPaymentRefused);

        public const string CardIssuingIncreaseLimitRequested = nameof(CardIssuingIncreaseLimitRequested);

        public const string CardIssuingIncreaseLimitRequestTreated = nameof(CardIssuingIncreaseLimitRequestTreated);

        public const string CardIssuingUnjustifiedRuleAlert = nameof(CardIssuingUnjustifiedRuleAlert);

        /// <summary>
        /// Budget entries cover creation, consumption and monitoring.
        /// </summary>
        public const string BudgetCreated = nameof(BudgetCreated);
        public const string BudgetConsumption = nameof(BudgetConsumption);
        public const string BudgetMonitoring = nameof(BudgetMonitoring);

        /// <summary>
        /// Test is an ordinary member; nothing in this class sets it apart from the other types.
        /// </summary>
        public const string Test = nameof(Test);
    }
}
