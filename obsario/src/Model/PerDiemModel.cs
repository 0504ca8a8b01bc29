/*
 * A synced per-diem definition for an account. Its condition keeps it only when it is not deleted
 * and a PerDiemCompanyAffecteds row ties it to the current company. It registers
 * PerDiemVariableModel as a dependant entity, and those variables sync only when this parent
 * passes the same checks. The lists below carry no sync attributes and hold no data until code
 * fills them.
 */
using obsario.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace obsario.Model
{
[SyncEntity]
[SyncInitialCondition("AccountID = {AccountID} and Deleted is null and exists (select * from [PerDiemCompanyAffecteds] where [PerDiems].ID = [PerDiemCompanyAffecteds].PerDiemID and [PerDiemCompanyAffecteds].CompanyID = {CompanyID})")]
[RegisterDependantEntity(typeof(PerDiemVariableModel))]
public class PerDiemModel: obsarioModel
{
    [SyncEntityField, SyncEntityReference(typeof(AccountModel))]
    public int AccountID { get; set; }
    [SyncEntityField]
    public DateTime AppliesFrom { get; set; }
    [SyncEntityField, SyncEntityReference(typeof(CountryModel))]
    public int? CountryID { get; set; }
    [SyncEntityField]
    public decimal? DeductionRatioLimit { get; set; }
    [SyncEntityField]
    public DateTime? Deleted { get; set; }
    /// <summary>
    /// Required here, while PerDiemAmountModel.DeviseID is nullable.
    /// </summary>
    [SyncEntityField, SyncEntityReference(typeof(DeviseModel))]
    public long DeviseID { get; set; }
    /// <summary>
    /// Optional link to a PerDiemPlaceModel. HostPlaceInputName is stored separately as a string.
    /// </summary>
    [SyncEntityField, SyncEntityReference(typeof(PerDiemPlaceModel))]
    public int? HostPlaceID { get; set; }
    [SyncEntityField]
    public string? HostPlaceInputName { get; set; }
    [SyncEntityField, SyncEntityIdentifier(DefaultDisabled = true)]
    public int ID { get; set; }
    [SyncEntityField]
    public string? LastDayRatePriority { get; set; }
    [SyncEntityField]
    public string? MultipleRegionSameDayPriority { get; set; }
    [SyncEntityField]
    public string? Name { get; set; }
    [SyncEntityField]
    public string? Type { get; set; }
    [SyncEntityField]
    public string? UniqueID { get; set; }
    [SyncEntityField]
    public string? UpdateCode { get; set; }

    // unserialized part
    public CountryModel? Country { get; set; }
    
    /// <summary>
    /// Rates, Deductions, Overnights and AdditionalReimbursments all hold PerDiemVariableModel
    /// items. Nothing in this class sorts variables into them, and each stays null until set.
    /// </summary>
    public List<CompanyModel>? Companies { get; set; }

    public List<PerDiemVariableModel>? Rates { get; set; }

    public List<PerDiemVariableModel>? Deductions { get; set; }

    public List<PerDiemVariableModel>? Overnights { get; set; }

    public List<PerDiemVariableModel>? AdditionalReimbursments { get; set; }

    /// <summary>
    /// Filled independently of HostPlaceID. Setting one does not update the other.
    /// </summary>
    public virtual PerDiemPlaceModel? HostPlace { get; set; }
}
}
