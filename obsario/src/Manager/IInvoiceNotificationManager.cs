/*
 * Declares the invoice notifications for the next workflow step, disputes, invoice changes and
 * conversation mentions, plus two test sends, each taking a company ID, a mail address and a
 * culture.
 */
using System.Collections.Generic;

using obsario.Model;

namespace obsario.Manager
{
    public interface IInvoiceNotificationManager
    {
        void NotifyNextStep(int invoiceId, List<ExpenseReportValidationStepModel> steps);
        void NotifyDispute(int invoiceId, string disputeType, string reason, List<ExpenseReportValidationStepModel> steps);
        void NotifyInvoiceChanges(int invoiceId, System.Guid auditGroupId, bool shouldNotifyWorkflowActors);
        void TestEmptyMailReply(int companyID, string mail, string culture);
        void TestImportAcknowledgement(int companyID, string mail, string culture);
        void NotifyConversationMentions(int conversationId, AppModules appModule);
    }
}
