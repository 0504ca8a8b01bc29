/*
 * Declares a synced payment method setting for one expense category, holding alert and receipt
 * flags, plus an unsynced list of its company rows.
 */
using System;
using System.Collections.Generic;
using obsario.Attributes;
using System.Linq;

namespace obsario.Model
{
    /// <summary>
    /// A row qualifies when its category's report type has a workflow profile for {CompanyID}; this
    /// setting's own Deleted value is not checked.
    /// </summary>
    [SyncEntity]
    [SyncInitialCondition("exists (select * from [ExpenseReportTypes] inner join [ExpenseCategories] on [ExpenseCategories].[ExpenseReportTypeID] = [ExpenseReportTypes].[ID]  where [ExpenseCategories].[ID] = [ExpenseCategoryPaymentMethodSettings].[ExpenseCategoryID] and exists (select * from ExpenseReportTypeWfProfiles wfp where wfp.ExpenseReportTypeID = [ExpenseReportTypes].[ID] and wfp.CompanyID = {CompanyID}))")]
    public class ExpenseCategoryPaymentMethodSettingModel : obsarioModel
    {
        [SyncEntityField]
        public bool AdditionalReceipt { get; set; }

        [SyncEntityField]
        public string AlertTradCode { get; set; }

        [SyncEntityField]
        public DateTime? Deleted { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(ExpenseCategoryModel))]
        public int ExpenseCategoryID { get; set; }

        [SyncEntityField]
        [SyncEntityIdentifier]
        public int Id { get; set; }

        [SyncEntityField]
        public string PaymentMethodType { get; set; }

        [SyncEntityField]
        public bool ShowAlert { get; set; }
        /// <summary>
        /// This is not a sync field; the company rows link back here through
        /// ExpenseCategoryPaymentMethodSettingId.
        /// </summary>
        public List<ExpenseCategoryPaymentMethodSettingCompanyModel> ExpenseCategoryPaymentMethodSettingCompanies { get; set; }
    }
}
