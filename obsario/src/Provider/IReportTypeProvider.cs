using System.Collections.Generic;
using System.Linq;
using obsario.Exceptions;
using obsario.Model;

namespace obsario.Provider
{
    /// <summary>
    /// Expense report types, their workflow profiles, grantings and submission limits.
    /// </summary>
    public interface IReportTypeProvider
    {
        ExpenseReportTypeModel Get(int reportTypeID);
        /// <summary>
        /// By default only types granted to the user are listed; userID selects the user, otherwise
        /// the current one.
        /// </summary>
        List<ExpenseReportTypeModel> GetList(bool userGrantedOnly = true, int? userID = null);
        List<ExpenseReportTypeWfProfileModel> GetWorkflowProfiles(int reportTypeID);
        bool WfProfileExists(ExpenseReportTypeWfProfileModel model);
        /// <summary>
        /// currentMonth is the month checked against the allowed submission periods.
        /// </summary>
        ExpenseReportTypesSubmissionPeriodAllowedModel GetSubmissionPeriodAllowed(int expenseReportTypeID, int currentMonth);
        /// <summary>
        /// Set reportType limitation rule that prevent users from reaching limits
        /// </summary>
        void CanSubmitReportLimit(int affectedUserID, int expenseReportTypeID, string canSubmitReportMaxLimitPeriod, int canSubmitReportMaxLimit, bool submissionPeriodActivated);
        void VatNumberAxeActivation(int accountID, List<CompanyAxesActivationModel> companies = null, int? categoryID = null);

        /// <summary>
        /// Determine if a workflow profile can be added relatively to the data model and the reporttype workflow limitation     
        /// </summary>
        bool CanAddWfp(ExpenseReportTypeWfProfileModel model);

        /// <summary>
        /// Determine if a workflow profile not affected to a specific user or org unit can be added
        /// </summary>        
        bool CanAddWfpWithStepPayment(ExpenseReportTypeWfProfileModel model);

        /// <summary>
        /// Determines if the company exists on the expense report type that the new wfp will be added to
        /// </summary>
        bool IsCompanyExistsForReportType(ExpenseReportTypeWfProfileModel model);
        /// <summary>
        /// Copies the profile from the source report type and company into the target given by the
        /// model.
        /// </summary>
        ExpenseReportTypeWfProfileModel AddProfile(ExpenseReportTypeWfProfileModel model, int srcReportTypeID, int srcCompanyID);
        void ChangeProfileWorkflow(int reportTypeID, int companyID, int profileID, int oldWorkflowID, int newWorkflowID);
        /// <summary>
        /// With checkReports, the reports that use the profile are checked before it is deleted.
        /// </summary>
        bool DeleteWorkflowProfile(int wfpID, bool checkReports = false);
        void Save(ExpenseReportTypeModel reportType);
        void Delete(int ID);
        void AddGrantings(int entityID, int reportTypeID);
        void RemoveGrantings(int entityID, int reportTypeID);
        /// <summary>
        /// Returns the new copy, leaving the type with the given id unchanged.
        /// </summary>
        ExpenseReportTypeModel Clone(int id);
        bool AnyExpenseReportAffected(int reportTypeID);
        List<ReportDisplayModel> GetActiveAffectedExpenseReports(int reportTypeID);
        bool IsUserAllowed(int expenseReportTypeID, int companyID, int userProfileID);
        DeviseModel GetFirstCompanyDevise(int expenseReportTypeId);
        /// <summary>
        /// limit caps how many pending invoices are returned.
        /// </summary>
        List<InvoiceDisplayModel> GetPendingInvoices(int reportTypeId, int limit);
        List<CompanyModel> GetCompaniesUsingReportTypeForInvoiceImport(int reportTypeId);
    }
}
