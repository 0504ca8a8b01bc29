/*
 * A synced link row that assigns one per-diem to one company. Its sync condition keeps rows for
 * the current company whose per-diem belongs to the account and is not deleted.
 */
using obsario.Attributes;

namespace obsario.Model
{
[SyncEntity]
[SyncInitialCondition("CompanyID = {CompanyID} and exists (select * from [PerDiems] where [PerDiems].ID = [PerDiemCompanyAffecteds].PerDiemID and AccountID = {AccountID} and [PerDiems].Deleted is null)")]
public class PerDiemCompanyAffectedModel: obsarioModel
{
    [SyncEntityField, SyncEntityReference(typeof(CompanyModel))]
    public int CompanyID { get; set; }
    /// <summary>
    /// Declared without DefaultDisabled, unlike the IDs of the other per-diem models.
    /// </summary>
    [SyncEntityField, SyncEntityIdentifier]
    public int ID { get; set; }
    [SyncEntityField, SyncEntityReference(typeof(PerDiemModel))]
    public int PerDiemID { get; set; }
}
}
