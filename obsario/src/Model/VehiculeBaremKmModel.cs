/*
 * Describes a named mileage scale for one country, either owned by an account or shared with a
 * null AccountID. It has no logic; the class-level SQL predicate decides which scales match a
 * given account, and the rate rows that point at a scale carry its amounts.
 */
using obsario.Attributes;

namespace obsario.Model
{
    /// <summary>
    /// AND binds tighter than OR, so this reads as AccountID = X, or (AccountID is null and some
    /// company entity of account X has this scale's CountryID).
    /// </summary>
    [SkipTypeScriptResourceGeneration]
    [SyncEntity]
    [SyncInitialCondition("AccountID = {AccountID} or AccountID is null and exists (select * from [Entities] e inner merge join [Entities_Company] ec on ec.ID = e.ID inner merge join [Countries] c on c.ID = ec.CountryID where e.AccountID = {AccountID}  and c.ID = [VehiculeBaremKms].CountryID)")]
    public class VehiculeBaremKmModel : obsarioModel
    {
        #region properties

        /// <summary>
        /// Nullable, which is what lets the shared-scale branch of the predicate above match at
        /// all.
        /// </summary>
        [SyncEntityField]
        [SyncEntityReference(typeof(AccountModel))]
        public int? AccountID { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(CountryModel))]
        public int CountryID { get; set; }

        [SyncEntityField]
        [SyncEntityIdentifier]
        public int ID { get; set; }

        [SyncEntityField]
        public string Name { get; set; }

        [SyncEntityField]
        public bool? PerTrip { get; set; }

        [SyncEntityField]
        public string UniqueID { get; set; }

        #endregion
    }
}
