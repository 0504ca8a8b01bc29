/*
 * Links an axis to an expense category and sets how the axis behaves in it. This covers the
 * status, default and prefill values, an amount with its currency, rebillable and reimbursable
 * settings, a maps alert flag and visibility rights. Axe and Category hold the linked objects
 * without sync marking.
 */
using obsario.Attributes;
using obsario.Model;

namespace obsario.Model
{
  /// <summary>
  /// The initial predicate only checks that the axis belongs to the {CompanyID} company. The result
  /// predicate adds a second test, so it is narrower: the category's expense report type must have
  /// a workflow profile row for the {ProfileID} placeholder in that same company.
  /// </summary>
  [SyncEntity]
  [SkipTypeScriptResourceGeneration]
  [SyncInitialCondition("exists (select * from [Axes] where [ID] = [AxeStatusInCategs].[AxeID] and CompanyID = {CompanyID})")]
  [SyncResultCondition("exists (select * from [Axes] where [ID] = [AxeStatusInCategs].[AxeID] and CompanyID = {CompanyID}) and exists (select * from [ExpenseCategories] inner join [ExpenseReportTypes] on [ExpenseReportTypes].ID = [ExpenseCategories].ExpenseReportTypeID inner join ExpenseReportTypeWfProfiles wfp on wfp.ExpenseReportTypeID = [ExpenseReportTypes].ID where [AxeStatusInCategs].ExpenseCategoryID = [ExpenseCategories].ID and wfp.UserProfileID = {ProfileID} and wfp.CompanyID = {CompanyID})")]
  public class AxeStatusInCategModel : obsarioModel
  {
    #region Properties

    [SyncEntityField]
    public decimal? Amount { get; set; }

    [SyncEntityField]
    [SyncEntityReference(typeof(AxeModel))]
    public int AxeID { get; set; }

    [SyncEntityField]
    public bool? DefaultRebillableValue { get; set; }

    [SyncEntityField]
    public string DefaultValue { get; set; }

    [SyncEntityField]
    [SyncEntityReference(typeof(DeviseModel))]
    public long? DeviseID { get; set; }

    [SyncEntityField]
    [SyncEntityReference(typeof(ExpenseCategoryModel))]
    public int ExpenseCategoryID { get; set; }

    [SyncEntityField]
    public bool? ForcedReimbursableValue { get; set; }

    [SyncEntityField]
    [SyncEntityIdentifier]
    public int ID { get; set; }

    [SyncEntityField]
    [SyncEntityReference(typeof(AxeValeurModel))]
    public int? PrefillAxeValeurID { get; set; }

    [SyncEntityField]
    public string PrefillType { get; set; }

    [SyncEntityField]
    public bool? ShowGMapsAlert { get; set; }

    [SyncEntityField]
    public string Status { get; set; }

    [SyncEntityField]
    public string VisibleWithRights { get; set; }

    #region Custom Properties

    public AxeModel Axe { get; set; }
    public ExpenseCategoryModel Category { get; set; }
    #endregion Custom Properties

    #endregion Properties
  }
}
