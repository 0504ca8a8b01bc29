/*
 * Synced record of one tax rate: a Rate that applies from a date, tied to a tax type and
 * optionally a country, with no logic of its own. Its initial-condition SQL keeps only rates whose
 * tax type belongs to an expense report type with a workflow profile row for the {CompanyID}
 * value.
 */
using obsario.Attributes;
using System;

namespace obsario.Model
{
  /// <summary>
  /// POJO for an item of type TaxRate
  /// </summary>
  [SyncEntity]
  [SyncInitialCondition("exists (select * from [ExpenseReportTypes] inner join [TaxTypes] on [TaxTypes].[ExpenseReportTypeID] = [ExpenseReportTypes].[ID]  where [TaxTypes].[ID] = [TaxRates].[TaxTypeID] and exists (select * from ExpenseReportTypeWfProfiles wfp where wfp.ExpenseReportTypeID = [ExpenseReportTypes].[ID] and wfp.CompanyID = {CompanyID}))")]
  public class TaxRateModel : obsarioModel
  {

    [SyncEntityField]
    public DateTime AppliesFrom { get; set; }

    [SyncEntityField]
    [SyncEntityReference(typeof(CountryModel))]
    public int? CountryID { get; set; }

    [SyncEntityIdentifier]
    [SyncEntityField]
    public int ID { get; set; }
    [SyncEntityField]
    public decimal Rate { get; set; }
    [SyncEntityField]
    [SyncEntityReference(typeof(TaxTypeModel))]
    public int TaxTypeID { get; set; }
  }
}
