/*
 * Maps an ExpenseCategories row: display data (TradCode keys, icon glyph and colours), activation
 * and Deleted state, rules on how often the category may be used, limit or forfeit settings with
 * block and alert texts, tax and accounting settings, and options tied to auto-created expenses,
 * mission orders and splitting.
 */
using SQLite;
using System;

namespace obsario.Mobile.Provider.DbEntities
{
  [Table("ExpenseCategories")]
  public class ExpenseCategory
  {
    [PrimaryKey]
    public int ID { get; set; }

    public int CreationUserID { get; set; }
    public DateTime CreationDate { get; set; }
    public DateTime? LastModificationDate { get; set; }
    public bool Activated { get; set; }
    public string TradCode { get; set; }
    public string TradCodeHint { get; set; }

    public string Type { get; set; }
    public DateTime? Deleted { get; set; }
    public string IconGlyph { get; set; }
    public string IconBgColor { get; set; }
    public string IconTextColor { get; set; }
    public string UniqueID { get; set; }

    /// <summary>
    /// The MaxOccurence fields form one group; the activation and alert flags are required bools,
    /// while the count itself is nullable.
    /// </summary>
    public bool MaxOccurenceActivated { get; set; }
    public int? MaxOccurence { get; set; }
    public string MaxOccurencePeriod { get; set; }
    public bool MaxOccurenceIsAlert { get; set; }
    public string MaxOccurenceBlocText { get; set; }
    public string MaxOccurenceAlertText { get; set; }
    /// <summary>
    /// Limit amounts live in ExpenseCategoryLimit rows keyed by ExpenseCategoryID; this string and
    /// the Forfeit fields sit on the category itself.
    /// </summary>
    public string LimitOrForfeitOrNone { get; set; }

    public decimal? ForfeitAmount { get; set; }

    public bool? ForfeitWithQuantity { get; set; }

    public string LimitBlocText { get; set; }

    public string LimitAlertText { get; set; }

    public int ExpenseReportTypeID { get; set; }

    public string AccountingAccount { get; set; }

    public int? TaxAutoCalculationID { get; set; }

    public bool TaxRecoverRateIsSpecFuel { get; set; }

    /// <summary>
    /// Nullable, while the TaxRecoverRateIsSpecFuel flag above it is not.
    /// </summary>
    public decimal? TaxRecoverRate { get; set; }

    public bool CreatedByUser { get; set; }
    public int? AutoCreateExpenseCount { get; set; }
    public bool? AutoCreateExpenseAllowDelete { get; set; }
    public int? FlatRateDeductionTemplateId { get; set; }
    /// <summary>
    /// Both mission-order settings are strings, not flags.
    /// </summary>
    public string ExpensesLinkedToMissionOrder { get; set; }
    public string CopyAxeValuesFromMissionOrder { get; set; }

    public bool? PerDiemFillAnalyticsInCreation { get; set; }

    public bool? CanBeSplitted { get; set; }

    public bool? PreventExpenseLinkingToOutOfRangeMissionOrder { get; set; }

    public decimal? FixIKAmount { get; set; }

    public bool? IsAssetAccount { get; set; }

    public string BusinessTripNameRequiredType { get; set; }
  }
}
