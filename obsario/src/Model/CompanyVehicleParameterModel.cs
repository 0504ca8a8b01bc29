/*
 * Holds a company's vehicle settings as a sync entity limited by a SQL predicate comparing
 * CompanyID with the {CompanyID} placeholder. It covers flags for which vehicle fields may be
 * updated, whether a registration document is required, reimbursement type and ownership, an
 * optional rate, and optional scale and fuel references. CompanyModel registers this type as a
 * dependant entity.
 */
using obsario.Attributes;

namespace obsario.Model
{
    [SyncEntity]
    [SyncInitialCondition("CompanyID = {CompanyID}")]
    public class CompanyVehicleParameterModel : obsarioModel
    {
        [SyncEntityField]
        public bool CanUpdateNbKmInit { get; set; }

        [SyncEntityField]
        public bool CanUpdateTypeRemboursement { get; set; }

        [SyncEntityField]
        public bool CanUpdateVehicleFuel { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(CompanyModel))]
        public int CompanyID { get; set; }

        [SyncEntityField]
        [SyncEntityIdentifier]
        public int ID { get; set; }

        [SyncEntityField]
        public decimal? IndemniteKm { get; set; }

        [SyncEntityField]
        public bool IsRegistrationDocumentRequired { get; set; }

        [SyncEntityField]
        public string TypeRemboursement { get; set; }

        [SyncEntityField]
        public string VehicleOwnership { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(VehiculeBaremKmModel))]
        public int? VehiculeBaremKmID { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(VehiculeFuelModel))]
        public int? VehiculeFuelID { get; set; }
    }
}
