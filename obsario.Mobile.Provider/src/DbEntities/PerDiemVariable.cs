/*
 * Maps per-diem variable rows to the PerDiemVariables table through sqlite-net, which turns each
 * public property into a column of the same name. Most settings are nullable, so a row can leave
 * any rate, deduction or additional setting unset. Other variables and places are referenced only
 * through plain integer IDs.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities;


[Table("PerDiemVariables")]
public class PerDiemVariable
{
    /// <summary>
    /// The ID is stored as given rather than generated, since AutoIncrement is not set, so callers
    /// must supply distinct values.
    /// </summary>
    [PrimaryKey]
    public int ID { get; set; }

    public int PerDiemID { get; set; }

    public string Name { get; set; }
    public string Code { get; set; }
    public string Type { get; set; }

    /// <summary>
    /// Setting this does not remove the row; sqlite-net still returns the row unless a query
    /// filters on this column.
    /// </summary>
    public System.DateTime? Deleted { get; set; }


    public long? RatesGlobalTripMinimumLast { get; set; }
    public long? RatesDailyMinimumLast { get; set; }
    public bool? RatesApplyOnlyOnFirstDay { get; set; }
    public bool? RatesApplyOnlyOnLastDay { get; set; }
    public bool? RatesWillNotApplyIfBiggerRateApplies { get; set; }
    public bool? RatesWillNotApplyIfFirstOrLastDayRateApplies { get; set; }
    public int? RatesAndDeductionPerDiemVariableID { get; set; }
    public decimal? RateAutomaticCalculationPercentage { get; set; }


    public bool? DeductionIsFixedAmount { get; set; }
    public decimal? DeductionFixedAmount { get; set; }
    public decimal? DeductionPercentage { get; set; }
    public bool? DeductionDefaultDeducted { get; set; }


    public bool? AdditionalIsFixedAmount { get; set; }
    public decimal? AdditionalFixedAmount { get; set; }
    public decimal? AdditionalPercentage { get; set; }
    public int? AdditionalApplyOnPerDiemPlaceID { get; set; }
    public string AdditionalInputPlaceName { get; set; }


    public string UniqueID { get; set; }

    public string SpecificCode { get; set; }

    public int? DeductionApplyIfApplyPerDiemVariableID { get; set; }

    public string ChargeAccount { get; set; }

    public string RatesApplyPlaceType { get; set; }

    public string SpecificType { get; set; }

    public long? RatesSingleTripMinimumLast { get; set; }

    public bool? DeductionIsRatioLimited { get; set; }

    public string TradCode { get; set; }

    public int? ApplyIfIsAppliedPerDiemVariableID { get; set; }
}
