/*
 * A synced amount for one per-diem variable at one place, with an optional currency. The sync
 * condition keeps only rows that are not deleted, whose variable and per-diem are also not
 * deleted, and whose per-diem belongs to the account and is assigned to the company through
 * PerDiemCompanyAffecteds. PerDiemPlace and Devise carry no sync attributes.
 */
using System;
using obsario.Attributes;

namespace obsario.Model
{
[SyncEntity]
[SyncInitialCondition("Deleted is null and exists (select * from [PerDiems] inner join [PerDiemCompanyAffecteds] on [PerDiems].ID = [PerDiemCompanyAffecteds].PerDiemID inner join [PerDiemVariables] on [PerDiems].ID = [PerDiemVariables].PerDiemID where [PerDiemVariables].ID = [PerDiemAmounts].PerDiemVariableID and [PerDiems].AccountID = {AccountID} and CompanyID = {CompanyID} and [PerDiemVariables].Deleted is null and [PerDiems].Deleted is null)")]
public class PerDiemAmountModel: obsarioModel
{
    [SyncEntityField]
    public decimal Amount { get; set; }
    [SyncEntityField]
    public DateTime? Deleted { get; set; }
    /// <summary>
    /// Nullable here, whereas PerDiemModel.DeviseID is required.
    /// </summary>
    [SyncEntityField, SyncEntityReference(typeof(DeviseModel))]
    public long? DeviseID { get; set; }
    [SyncEntityField, SyncEntityIdentifier(DefaultDisabled = true)]
    public int ID { get; set; }
    [SyncEntityField]
    public string? InputPlaceName { get; set; }
    [SyncEntityField]
    public bool? IsTemplateValue { get; set; }
    /// <summary>
    /// Also decides which places get synced: PerDiemPlaceModel's first condition branch follows
    /// this reference.
    /// </summary>
    [SyncEntityField, SyncEntityReference(typeof(PerDiemPlaceModel))]
    public int PerDiemPlaceID { get; set; }
    [SyncEntityField, SyncEntityReference(typeof(PerDiemVariableModel))]
    public int PerDiemVariableID { get; set; }
    [SyncEntityField]
    public string? UniqueID { get; set; }

    // unserialized part
    public virtual PerDiemPlaceModel? PerDiemPlace { get; set; }

    /// <summary>
    /// Stays null until assigned, since it has no initializer.
    /// </summary>
    public virtual DeviseModel? Devise { get; set; }
}
}
