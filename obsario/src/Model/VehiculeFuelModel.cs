/*
 * Plain lookup entry for vehicle fuels: an identifier, a translation code and a unique ID, with no
 * logic.
 */
using obsario.Attributes;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    [SyncEntity]
    public class VehiculeFuelModel : obsarioModel
    {
        #region properties

        [SyncEntityField]
        [SyncEntityIdentifier]
        public int ID { get; set; }

        [SyncEntityField]
        public string TradCode { get; set; }

        [SyncEntityField]
        public string UniqueID { get; set; }

        #endregion
    }
}
