/*
 * Holds the setup of an expense report type, covering report and expense permissions, name
 * formats, reminders, submission periods, age and total-amount limits, and tax options. It syncs
 * only types having a workflow profile for the {CompanyID} placeholder. It also registers
 * profiles, grantings and allowed submission periods as dependent entities. The recall limit can
 * arrive as the enum or as a raw byte through CanRecallUntilStatusByte, whose setter updates the
 * enum too. The trailing unsynced properties hold display texts and related lists.
 */
using obsario.Attributes;
using System;
using System.Collections.Generic;

namespace obsario.Model
{
    [SyncEntity, SyncInitialCondition("exists (select * from ExpenseReportTypeWfProfiles wfp where wfp.ExpenseReportTypeID = [ExpenseReportTypes].[ID] and wfp.CompanyID = {CompanyID})"), RegisterDependantEntity(typeof(ExpenseReportTypeWfProfileModel)), RegisterDependantEntity(typeof(ExpenseReportTypeGrantingModel)), RegisterDependantEntity(typeof(ExpenseReportTypesSubmissionPeriodAllowedModel))]
    public class ExpenseReportTypeModel : obsarioModel
    {
        /// <summary>
        /// This is the backing store for CanRecallUntilStatusByte; only that property's setter
        /// writes it.
        /// </summary>
        private byte? canRecallUntilStatusByte;

        [SyncEntityField, SyncEntityReference(typeof(AccountModel))]
        public int AccountID { get; set; }

        [SyncEntityField]
        public bool? AdvancePaymentRequestActivated { get; set; }

        [SyncEntityField]
        public string AllowExpenseDeletionInAccounting { get; set; }

        [SyncEntityField]
        public string AllowExpenseDeletionInApproval { get; set; }

        [SyncEntityField]
        public string AllowExpenseDeletionInChecking { get; set; }

        [SyncEntityField]
        public bool? AllowExpenseRefusal { get; set; }

        [SyncEntityField]
        public bool? AutoSubmissionActivated { get; set; }

        [SyncEntityField]
        public bool? CanCreateExpense { get; set; }

        [SyncEntityField]
        public bool? CanCreateReport { get; set; }

        [SyncEntityField]
        public bool? CanDeleteExpense { get; set; }

        [SyncEntityField]
        public bool? CanDeleteReport { get; set; }

        /// <summary>
        /// These are typed as strings, not as booleans like the CanCreate and CanDelete flags
        /// around them.
        /// </summary>
        [SyncEntityField]
        public string CanModifyExpense { get; set; }

        [SyncEntityField]
        public string CanModifyReportTitle { get; set; }

        [SyncEntityField]
        public short? CanSubmitReportMaxLimit { get; set; }

        [SyncEntityField]
        public string CanSubmitReportMaxLimitPeriod { get; set; }

        /// <summary>
        /// The conditional format sits beside DefaultNameFormat with a day value and an operation;
        /// this class does not choose between them.
        /// </summary>
        [SyncEntityField]
        public string ConditionalNameFormat { get; set; }

        [SyncEntityField]
        public byte? ConditionalNameFormatDayDate { get; set; }

        [SyncEntityField]
        public string ConditionalNameFormatOperation { get; set; }

        [SyncEntityField]
        public string DefaultNameFormat { get; set; }

        [SyncEntityField]
        public DateTime? Deleted { get; set; }

        [SyncEntityField]
        public bool? DisplayHeaderInformations { get; set; }

        [SyncEntityField]
        public bool? ExpenseRefusalAddToExistingReport { get; set; }

        [SyncEntityField]
        public string ExpenseRefusalDefaultNameFormat { get; set; }

        [SyncEntityField]
        public bool? ExpenseRefusalNotifyUser { get; set; }

        [SyncEntityField]
        public string HeaderInfoDocTradCode { get; set; }

        [SyncEntityField]
        public string HeaderInfoTitleTradCode { get; set; }

        [SyncEntityField]
        public string HeaderInfoTradCode { get; set; }

        [SyncEntityField, SyncEntityIdentifier]
        public int ID { get; set; }

        [SyncEntityField]
        public bool? InvoiceDueDateReminderActivated { get; set; }

        /// <summary>
        /// The reminder delays are nullable ints paired with their Activated switches, and no unit
        /// or range is enforced here.
        /// </summary>
        [SyncEntityField]
        public int? InvoiceDueDateReminderFirstDelay { get; set; }

        [SyncEntityField]
        public int? InvoiceDueDateReminderNextDelay { get; set; }

        [SyncEntityField]
        public bool? ManagerReminderActivated { get; set; }

        [SyncEntityField]
        public int? ManagerReminderFirstDelay { get; set; }

        [SyncEntityField]
        public int? ManagerReminderNextDelay { get; set; }

        [SyncEntityField]
        public string MasterType { get; set; }

        /// <summary>
        /// The age and total-amount limits each pair a value with an Activated switch, an IsAlert
        /// flag, and separate alert and block text fields. Nothing in this class applies the
        /// limits.
        /// </summary>
        [SyncEntityField]
        public int? MaxExpenseAge { get; set; }

        [SyncEntityField]
        public bool MaxExpenseAgeActivated { get; set; }

        [SyncEntityField]
        public string MaxExpenseAgeAlertText { get; set; }

        [SyncEntityField]
        public string MaxExpenseAgeBlocText { get; set; }

        [SyncEntityField]
        public bool MaxExpenseAgeIsAlert { get; set; }

        [SyncEntityField]
        public decimal? MaxTotAmount { get; set; }

        [SyncEntityField]
        public bool MaxTotAmountActivated { get; set; }

        [SyncEntityField]
        public string MaxTotAmountAlertText { get; set; }

        [SyncEntityField]
        public string MaxTotAmountBlocText { get; set; }

        [SyncEntityField]
        public bool MaxTotAmountIsAlert { get; set; }

        [SyncEntityField]
        public int? MissionOrderValidityPeriod { get; set; }

        [SyncEntityField]
        public string NoTaxTaxCode { get; set; }

        [SyncEntityField]
        public bool? NotifyInternalGuest { get; set; }

        [SyncEntityField]
        public string OtherRatesTaxCode { get; set; }

        [SyncEntityField]
        public bool? RejectOldExpenseActivated { get; set; }

        [SyncEntityField]
        public short? RejectOldExpenseAfterInDay { get; set; }

        [SyncEntityField]
        public string SubmissionDisallowCondition { get; set; }

        [SyncEntityField]
        public short? SubmissionMaxDay { get; set; }

        [SyncEntityField]
        public short? SubmissionOpenDurationInDay { get; set; }

        [SyncEntityField]
        public bool? SubmissionPeriodActivated { get; set; }

        [SyncEntityField]
        public bool? SubmissionPeriodIdenticalEachMonth { get; set; }

        [SyncEntityField]
        public bool? SubmissionReminderActivated { get; set; }

        [SyncEntityField]
        public short? SubmissionReminderDay { get; set; }

        [SyncEntityField]
        public bool TaxActivated { get; set; }

        [SyncEntityField]
        public string TaxName { get; set; }

        [SyncEntityField]
        public string TaxOtherRatesAccounting { get; set; }

        [SyncEntityField]
        public string TaxUnRecoverableAccounting { get; set; }

        [SyncEntityField]
        public string TradCode { get; set; }

        [SyncEntityField]
        public string UniqueID { get; set; }

        /// <summary>
        /// These are unsynced counterparts of the four synced alert and block text fields, set
        /// independently of them.
        /// </summary>
        public string MaxExpenseAgeBlocTextValue { get; set; }

        public string MaxExpenseAgeAlertTextValue { get; set; }

        public string MaxTotAmountBlocTextValue { get; set; }

        public string MaxTotAmountAlertTextValue { get; set; }

        public string Name { get; set; }

        public int ActiveCategories { get; set; }

        public bool Allowed { get; set; }

        /// <summary>
        /// The synced enum form of the recall limit. Assigning it directly leaves
        /// canRecallUntilStatusByte unchanged, so the byte reflects only values set through
        /// CanRecallUntilStatusByte.
        /// </summary>
        [SyncEntityField]
        public StatusCode? CanRecallUntilStatus { get; set; }

        /// <summary>
        /// The setter casts the byte to StatusCode without validation, so 3 becomes the enum value
        /// 3 even if no named member has it. Setting null clears CanRecallUntilStatus.
        /// </summary>
        public byte? CanRecallUntilStatusByte
        {
            get
            {
                return this.canRecallUntilStatusByte;
            }
            set
            {
                this.canRecallUntilStatusByte = value;
                this.CanRecallUntilStatus = value.HasValue ? (StatusCode)value : default(StatusCode?);
            }
        }

        public List<CompanyModel> ImputationCompanies { get; set; }

        public List<ExpenseReportTypesSubmissionPeriodAllowedModel> ExpenseReportTypesSubmissionPeriodAlloweds { get; set; }

        /// <summary>
        /// These unsynced texts sit next to the synced HeaderInfoDocTradCode,
        /// HeaderInfoTitleTradCode and HeaderInfoTradCode fields.
        /// </summary>
        public string HeaderInfoDoc { get; set; }
        public string HeaderInfoTitle { get; set; }
        public string HeaderInfo { get; set; }

        public string ElementName { get; set; }

        public string ElementNamePlural { get; set; }

        public bool WillCreateAutoExpense { get; set; }
    }
}
