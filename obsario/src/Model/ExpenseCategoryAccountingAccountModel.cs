/*
 * Sync entity mapping an expense category, for one company and AxeValeur, to an account string,
 * with a Deleted date and a UniqueID. The initial condition requires two things. The AxeValeur
 * must belong to an Axe whose CompanyID equals both the row's CompanyID and the {CompanyID}
 * placeholder. The category's report type must have an ExpenseReportTypeWfProfiles row for that
 * company.
 */
using System;
using obsario;
using obsario.Attributes;

namespace obsario.Model
{
    [SyncEntity]
    [SyncInitialCondition("(exists (select * from [Axes] inner join [AxeValeurs] on [Axes].ID = [AxeValeurs].AxeID where [AxeValeurs].ID = [ExpenseCategoryAccountingAccounts].[AxeValeurID] and [Axes].[CompanyID] = [ExpenseCategoryAccountingAccounts].[CompanyID] and [Axes].[CompanyID] = {CompanyID})) and exists (select * from [ExpenseReportTypes] inner join [ExpenseCategories] on [ExpenseCategories].[ExpenseReportTypeID] = [ExpenseReportTypes].[ID]  where [ExpenseCategories].[ID] = [ExpenseCategoryAccountingAccounts].[ExpenseCategoryID] and exists (select * from ExpenseReportTypeWfProfiles wfp where wfp.ExpenseReportTypeID = [ExpenseReportTypes].[ID] and wfp.CompanyID = {CompanyID}))")]
    public class ExpenseCategoryAccountingAccountModel : obsarioModel
    {
        [SyncEntityField]
        public string Account { get; set; }
        [SyncEntityField]
        [SyncEntityReference(typeof(AxeModel))]
        public int AxeID { get; set; }
        /// <summary>
        /// Not nullable, and the initial condition requires a matching AxeValeurs row, so a row
        /// without one is not selected.
        /// </summary>
        [SyncEntityField]
        [SyncEntityReference(typeof(AxeValeurModel))]
        public int AxeValeurID { get; set; }
        [SyncEntityField]
        [SyncEntityReference(typeof(CompanyModel))]
        public int CompanyID { get; set; }
        [SyncEntityField]
        public DateTime? Deleted { get; set; }
        [SyncEntityField]
        [SyncEntityReference(typeof(ExpenseCategoryModel))]
        public int ExpenseCategoryID { get; set; }
        [SyncEntityField]
        [SyncEntityIdentifier]
        public int ID { get; set; }
        [SyncEntityField]
        public string UniqueID { get; set; }
    }
}
