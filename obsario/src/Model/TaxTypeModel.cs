/*
 * Synced record of a tax type under an expense report type, with its accounting account,
 * activation flag and translation code. The initial-condition SQL keeps only tax types whose
 * expense report type has a workflow profile row for the {CompanyID} value, and TaxRateModel is
 * registered as a dependant entity. Name and Rates carry no sync attribute, so they are not among
 * the synced fields.
 */
using obsario.Attributes;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace obsario.Model
{
  /// <summary>
  /// POJO for an item of type TaxType
  /// </summary>
  [SyncEntity]
  [SyncInitialCondition("exists (select * from [ExpenseReportTypes] where [ID] = [TaxTypes].[ExpenseReportTypeID] and exists (select * from ExpenseReportTypeWfProfiles wfp where wfp.ExpenseReportTypeID = [ExpenseReportTypes].[ID] and wfp.CompanyID = {CompanyID}))")]
  [RegisterDependantEntity(typeof(TaxRateModel))]
  public class TaxTypeModel : obsarioModel
  {
    [SyncEntityField]
    public string AccountingAccount { get; set; }
    [SyncEntityField]
    public bool Activated { get; set; }
    [SyncEntityField]
    [SyncEntityReference(typeof(ExpenseReportTypeModel))]
    public int ExpenseReportTypeID { get; set; }
    [SyncEntityField]
    [SyncEntityIdentifier]
    public int ID { get; set; }
    [SyncEntityField]
    public string TradCode { get; set; }
    [SyncEntityField]
    public string UniqueID { get; set; }

    public string Name { get; set; }

    public List<TaxRateModel> Rates { get; set; }
  }
}
