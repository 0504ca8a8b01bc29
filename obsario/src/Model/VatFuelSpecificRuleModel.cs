/*
 * Holds a per-account rule that ties one country, one vehicle classification and one fuel to an
 * optional tax recover rate. It has no logic; each property is a plain get/set value carrying
 * SyncEntityField, and four of them name the model type they reference.
 */
using obsario.Attributes;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    [SyncEntity]
    [SyncInitialCondition("AccountID = {AccountID}")]
    public class VatFuelSpecificRuleModel : obsarioModel
    {
        #region properties

        [SyncEntityField]
        [SyncEntityReference(typeof(AccountModel))]
        public int AccountID { get; set; }
        
        [SyncEntityField]
        [SyncEntityReference(typeof(CountryModel))]
        public int CountryID { get; set; }

        [SyncEntityField]
        [SyncEntityIdentifier]
        public int ID { get; set; }

        /// <summary>
        /// Nullable, so a rule row may carry no rate at all; no range or sign is checked here.
        /// </summary>
        [SyncEntityField]
        public decimal? TaxRecoverRate { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(VehiculeClassificationModel))]
        public int VehiculeClassificationID { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(VehiculeFuelModel))]
        public int VehiculeFuelID { get; set; }
        

        #endregion
    }
}
