/*
 * Describes a status defined for an account, with its translation codes, color and a StatusCode
 * value. Every field except StatusDisplay carries the sync-field attribute, and the initial
 * condition limits rows to {AccountID}.
 */
namespace obsario.Model
{
    [obsario.Attributes.SyncEntity]
    [obsario.Attributes.SyncInitialCondition(@"AccountID = {AccountID}")]
    public class StatusModel : obsarioModel
    {
        [obsario.Attributes.SyncEntityField]
        [obsario.Attributes.SyncEntityReference(typeof(AccountModel))]
        public int AccountID { get; set; } = default(int);
        [obsario.Attributes.SyncEntityField]
        public string Color { get; set; } = default(string);
        [obsario.Attributes.SyncEntityField] [obsario.Attributes.SyncEntityIdentifier]
        public int ID { get; set; } = default(int);
        [obsario.Attributes.SyncEntityField]
        public bool IsCorpoAndMore { get; set; } = default(bool);
        [obsario.Attributes.SyncEntityField]
        public string TimelineTradCode { get; set; } = default(string);
        [obsario.Attributes.SyncEntityField]
        public string TradCode { get; set; } = default(string);
        [obsario.Attributes.SyncEntityField]
        public string UniqueID { get; set; } = default(string);
        /// <summary>
        /// Defaults to the first member of StatusCode, the enum's zero value, when not set.
        /// </summary>
        [obsario.Attributes.SyncEntityField]
        public StatusCode Code { get; set; } = default(StatusCode);

        /// <summary>
        /// Has no sync-field attribute, unlike the other properties.
        /// </summary>
        public string StatusDisplay { get; set; } = default(string);
    }
}
