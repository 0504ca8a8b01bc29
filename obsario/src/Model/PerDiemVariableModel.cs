/*
 * A synced variable of a per-diem. Its condition keeps it when it is not deleted and its per-diem
 * is not deleted, belongs to the account and is assigned to the company. It registers
 * PerDiemAmountModel as a dependant entity. Several nullable IDs refer to other
 * PerDiemVariableModel rows. The four UniqueIDLink strings carry no sync attribute.
 */
using System;
using System.Collections.Generic;
using obsario.Attributes;

namespace obsario.Model
{
[SyncEntity]
[SyncInitialCondition("Deleted is null and exists (select * from [PerDiems] inner join [PerDiemCompanyAffecteds] on [PerDiems].ID = [PerDiemCompanyAffecteds].PerDiemID where [PerDiems].ID = [PerDiemVariables].PerDiemID and AccountID = {AccountID} and CompanyID = {CompanyID} and [PerDiems].Deleted is null)")]
[RegisterDependantEntity(typeof(PerDiemAmountModel))]
public partial class PerDiemVariableModel: obsarioModel
{
    /// <summary>
    /// Also drives the second condition branch in PerDiemPlaceModel, so a place referenced only
    /// here still syncs.
    /// </summary>
    [SyncEntityField, SyncEntityReference(typeof(PerDiemPlaceModel))]
    public int? AdditionalApplyOnPerDiemPlaceID { get; set; }
    [SyncEntityField]
    public decimal? AdditionalFixedAmount { get; set; }
    [SyncEntityField]
    public string? AdditionalInputPlaceName { get; set; }
    [SyncEntityField]
    public bool? AdditionalIsFixedAmount { get; set; }
    [SyncEntityField]
    public decimal? AdditionalPercentage { get; set; }
    /// <summary>
    /// Refers to another variable of the same type. It is null when no such link exists.
    /// </summary>
    [SyncEntityField, SyncEntityReference(typeof(PerDiemVariableModel))]
    public int? ApplyIfIsAppliedPerDiemVariableID { get; set; }
    [SyncEntityField]
    public string? ChargeAccount { get; set; }
    [SyncEntityField]
    public string? Code { get; set; }
    /// <summary>
    /// Another self-reference, separate from ApplyIfIsAppliedPerDiemVariableID.
    /// </summary>
    [SyncEntityField, SyncEntityReference(typeof(PerDiemVariableModel))]
    public int? DeductionApplyIfApplyPerDiemVariableID { get; set; }
    [SyncEntityField]
    public bool? DeductionDefaultDeducted { get; set; }
    [SyncEntityField]
    public decimal? DeductionFixedAmount { get; set; }
    [SyncEntityField]
    public bool? DeductionIsFixedAmount { get; set; }
    [SyncEntityField]
    public bool? DeductionIsRatioLimited { get; set; }
    [SyncEntityField]
    public decimal? DeductionPercentage { get; set; }
    [SyncEntityField]
    public DateTime? Deleted { get; set; }
    [SyncEntityField, SyncEntityIdentifier(DefaultDisabled = true)]
    public int ID { get; set; }
    [SyncEntityField]
    public string? Name { get; set; }
    [SyncEntityField, SyncEntityReference(typeof(PerDiemModel))]
    public int PerDiemID { get; set; }
    [SyncEntityField]
    public decimal? RateAutomaticCalculationPercentage { get; set; }
    /// <summary>
    /// A third self-reference to PerDiemVariableModel.
    /// </summary>
    [SyncEntityField, SyncEntityReference(typeof(PerDiemVariableModel))]
    public int? RatesAndDeductionPerDiemVariableID { get; set; }
    [SyncEntityField]
    public bool? RatesApplyOnlyOnFirstDay { get; set; }
    [SyncEntityField]
    public bool? RatesApplyOnlyOnLastDay { get; set; }
    [SyncEntityField]
    public string? RatesApplyPlaceType { get; set; }
    /// <summary>
    /// The three ...MinimumLast values are nullable longs. No unit is defined in this class.
    /// </summary>
    [SyncEntityField]
    public long? RatesDailyMinimumLast { get; set; }
    [SyncEntityField]
    public long? RatesGlobalTripMinimumLast { get; set; }
    [SyncEntityField]
    public long? RatesSingleTripMinimumLast { get; set; }
    [SyncEntityField]
    public bool? RatesWillNotApplyIfBiggerRateApplies { get; set; }
    [SyncEntityField]
    public bool? RatesWillNotApplyIfFirstOrLastDayRateApplies { get; set; }
    [SyncEntityField]
    public string? SpecificCode { get; set; }
    [SyncEntityField]
    public string? SpecificType { get; set; }
    [SyncEntityField]
    public string? TradCode { get; set; }
    [SyncEntityField]
    public string? Type { get; set; }
    [SyncEntityField]
    public string? UniqueID { get; set; }
    // Export only: No serialization
    public string? UniqueIDLink { get; set; }
    // Export only: No serialization
    public string? ParentUniqueIDLink { get; set; }
    // Export only: No serialization
    public string? DeductionApplyIfApplyPerDiemVariableUniqueIDLink { get; set; }
    // Export only: No serialization
    public string? ApplyIfIsAppliedPerDiemVariableUniqueIDLink { get; set; }

    /// <summary>
    /// Returns TradCode when it is not null, otherwise Name. For example, TradCode null and Name
    /// "Lunch" gives "Lunch". An empty TradCode is returned as is, because ?? tests only for null.
    /// </summary>
    public string? ProvisionalName => TradCode ?? Name;
    
    /// <summary>
    /// Not a sync field, and null until assigned.
    /// </summary>
    public virtual List<PerDiemAmountModel>? PerDiemAmounts { get; set; }

    public virtual PerDiemPlaceModel? AdditionalApplyOnPerDiemPlace { get; set; }


    /// <summary>
    /// A null RatesApplyPlaceType or "OnAllPlaces" returns true whatever the argument.
    /// "OnlyOnHostPlace" is true only when isForeignPlace is false, and
    /// "OnAllPlacesExceptHostPlace" only when it is true. Any other string returns false. The
    /// matches are exact and case-sensitive, so "onallplaces" gives false. Example:
    /// "OnlyOnHostPlace" with isForeignPlace true returns false.
    /// </summary>
    public bool IsRatesPlaceApplicable(bool isForeignPlace)
    {
        return (RatesApplyPlaceType == null)
            || (RatesApplyPlaceType == "OnAllPlaces")
            || (RatesApplyPlaceType == "OnlyOnHostPlace" && isForeignPlace == false)
            || (RatesApplyPlaceType == "OnAllPlacesExceptHostPlace" && isForeignPlace == true);
    }
}
}
