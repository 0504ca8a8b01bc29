/*
 * Records a dated, labelled status entry of a given type for one vehicle, with a Deleted
 * timestamp. The class-level predicate keeps only entries whose vehicle belongs to company X.
 */
using obsario.Attributes;
using System;

namespace obsario.Model
{
    [SyncEntity]
    [DeepComparable]
    [SyncInitialCondition("exists (select * from [Vehicules] where [Vehicules].CompanyID = {CompanyID} and [Vehicules].ID = [VehiculeStatus].VehiculeID)")]
    public class VehiculeStatusModel : obsarioModel
    {
        #region properties

        /// <summary>
        /// A non-null value marks the entry as deleted, yet the initial predicate does not test it,
        /// so deleted entries still match.
        /// </summary>
        [SyncEntityField]
        public DateTime? Deleted { get; set; }

        [SyncEntityField]
        [SyncEntityIdentifier]
        public int ID { get; set; }

        [SyncEntityField]
        public string Label { get; set; }

        [SyncEntityField]
        public DateTime StartDate { get; set; }

        [SyncEntityField]
        public string Type { get; set; }

        [SyncEntityField]
        public string UniqueID { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(VehiculeModel))]
        public int VehiculeID { get; set; }

        #endregion
    }
}
