/*
 * A synced place. A place syncs if either of two conditions holds for a non-deleted per-diem that
 * belongs to the account and is assigned to the company. The first is that a non-deleted variable
 * has a non-deleted amount at this place. The second is that a non-deleted variable names this
 * place in AdditionalApplyOnPerDiemPlaceID.
 */
using obsario.Attributes;

namespace obsario.Model
{
[SyncEntity]
[SyncInitialCondition("exists (select * from [PerDiems]  inner join [PerDiemCompanyAffecteds] on [PerDiems].ID = [PerDiemCompanyAffecteds].PerDiemID inner join [PerDiemVariables] on [PerDiems].ID = [PerDiemVariables].PerDiemID inner join [PerDiemAmounts] on [PerDiemVariables].ID = [PerDiemAmounts].PerDiemVariableID and [PerDiemPlaces].ID = [PerDiemAmounts].PerDiemPlaceID and [PerDiems].AccountID = {AccountID} and CompanyID = {CompanyID} and [PerDiemVariables].Deleted is null and [PerDiems].Deleted is null and [PerDiemAmounts].Deleted is null)"
   + "or exists (select * from [PerDiems]  inner join [PerDiemCompanyAffecteds] on [PerDiems].ID = [PerDiemCompanyAffecteds].PerDiemID inner join [PerDiemVariables] on [PerDiems].ID = [PerDiemVariables].PerDiemID and [PerDiemPlaces].ID = [PerDiemVariables].AdditionalApplyOnPerDiemPlaceID and [PerDiems].AccountID = {AccountID} and CompanyID = {CompanyID} and [PerDiemVariables].Deleted is null and [PerDiems].Deleted is null)")]
public class PerDiemPlaceModel: obsarioModel
{
    [SyncEntityField, SyncEntityIdentifier(DefaultDisabled = true)]
    public int ID { get; set; }
    [SyncEntityField]
    public string? Name { get; set; }
    /// <summary>
    /// A string value separate from the integer ID.
    /// </summary>
    [SyncEntityField]
    public string? PlaceID { get; set; }
    [SyncEntityField]
    public string? ShortName { get; set; }
    [SyncEntityField]
    public string? UniqueID { get; set; }
}
}
