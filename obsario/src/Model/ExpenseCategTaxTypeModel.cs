/*
 * Declares a synced row that ties one expense category to one tax type, optionally for a country,
 * with a SQL condition that scopes rows to a company.
 */
using obsario.Attributes;
using System.Linq;

namespace obsario.Model
{
    /// <summary>
    /// A row passes only when its category's report type has at least one workflow profile for
    /// {CompanyID}.
    /// </summary>
    [SyncEntity]
    [SyncInitialCondition("exists (select * from [ExpenseReportTypes] inner join [ExpenseCategories] on [ExpenseCategories].[ExpenseReportTypeID] = [ExpenseReportTypes].[ID] where [ExpenseCategories].[ID] = [ExpenseCategTaxTypes].[ExpenseCategoryID] and exists (select * from ExpenseReportTypeWfProfiles wfp where wfp.ExpenseReportTypeID = [ExpenseReportTypes].[ID] and wfp.CompanyID = {CompanyID}))")]
    [SkipTypeScriptResourceGeneration]
    public class ExpenseCategTaxTypeModel : obsarioModel
    {
        /// <summary>
        /// This is nullable, unlike the category and tax type references, so a row may name no
        /// country.
        /// </summary>
        [SyncEntityField]
        [SyncEntityReference(typeof(CountryModel))]
        public int? CountryID { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(ExpenseCategoryModel))]
        public int ExpenseCategoryID { get; set; }

        [SyncEntityField]
        [SyncEntityIdentifier]
        public int ID { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(TaxTypeModel))]
        public int TaxTypeID { get; set; }
    }
}
