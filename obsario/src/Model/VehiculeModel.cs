/*
 * Describes a company vehicle: registration, make and model, type, fuel and classification,
 * mileage allowance settings and flags for personal, loan or rental use. Besides its synced fields
 * it carries three lists, grantings, documents and status entries, that compare against
 * differently named collections. The one computed property reads IsVehiculePerso and the grantings
 * list to report the owner of a personal vehicle.
 */
using obsario.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace obsario.Model
{
    [SyncEntity]
    [DeepComparable]
    [SkipComparison("LastModificationDate")]
    [SyncInitialCondition("CompanyID = {CompanyID}")]
    [RegisterDependantEntity(typeof(VehiculeStatusModel))]
    [RegisterDependantEntity(typeof(VehiculeGrantingModel))]
    [RegisterDependantEntity(typeof(VehiculeDocumentModel))]
    public class VehiculeModel : obsarioModel
    {
        #region properties

        [SyncEntityField]
        public string CarteGrisePhoto { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(CompanyModel))]
        public int CompanyID { get; set; }

        [SyncEntityField]
        public DateTime CreationDate { get; set; }

        [SyncEntityField]
        public int CreationUserID { get; set; }

        [SyncEntityField]
        public DateTime? Deleted { get; set; }

        [SyncEntityField]
        [SyncEntityIdentifier]
        public int ID { get; set; }

        [SyncEntityField]
        public string Immatriculation { get; set; }

        /// <summary>
        /// Nullable pair with IndemniteKm; a vehicle can have an allowance amount without a
        /// currency, or neither.
        /// </summary>
        [SyncEntityField]
        [SyncEntityReference(typeof(DeviseModel))]
        public long? IndemniteDeviseID { get; set; }

        [SyncEntityField]
        public decimal? IndemniteKm { get; set; }

        [SyncEntityField]
        public bool IsValidatedAccounting { get; set; }

        [SyncEntityField]
        public bool? IsVehiculeLoan { get; set; }

        [SyncEntityField]
        public bool IsVehiculePerso { get; set; }

        [SyncEntityField]
        public bool? IsVehiculeRental { get; set; }       

        [SyncEntityField]
        public DateTime? LastModificationDate { get; set; }

        [SyncEntityField]
        public string Marque { get; set; }

        [SyncEntityField]
        public string Modele { get; set; }

        [SyncEntityField]
        public int? NbChevaux { get; set; }

        [SyncEntityField]
        public bool RestreintGrantings { get; set; }

        [SyncEntityField]
        public string TypeRemboursement { get; set; }

        [SyncEntityField]
        public string UniqueID { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(VehiculeBaremKmModel))]
        public int? VehiculeBaremKmID { get; set; }
        
        [SyncEntityField]
        [SyncEntityReference(typeof(VehiculeClassificationModel))]
        public int VehiculeClassificationID { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(VehiculeFuelModel))]
        public int VehiculeFuelID { get; set; }

        /// <summary>
        /// Nullable starting kilometre count, paired with the non-nullable short period value
        /// below.
        /// </summary>
        [SyncEntityField]
        public int? VehiculePersoNbKmInit { get; set; }

        [SyncEntityField]
        public short VehiculePersoPeriodeInit { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(VehiculeTypeModel))]
        public int VehiculeTypeID { get; set; }
        #endregion

        /// <summary>
        /// The property name differs from the compared collection name, so CompareTo supplies that
        /// name.
        /// </summary>
        [CompareTo("VehiculeGrantings")]
        public List<GrantingsModel> Grantings { get; set; }
        /// <summary>
        /// Has no CompareTo, so it is compared under its own name, which matches the collection
        /// name used here.
        /// </summary>
        public List<VehiculeDocumentModel> VehiculeDocuments { get; set; }

        /// <summary>
        /// Spelled VehicleStatus while the compared collection is VehiculeStatus, hence the
        /// explicit name.
        /// </summary>
        [CompareTo("VehiculeStatus")]
        public List<VehiculeStatusModel> VehicleStatus { get; set; }


        /// <summary>
        /// Read-only and derived, so it is skipped in comparison; renaming or removing Grantings
        /// changes its result.
        /// </summary>
        [SkipComparison]
        public string VehiclePersoOwner 
        { 
            get
            {
                // The null test must come before Any(), which throws on a null source. Example:
                // IsVehiculePerso false with two grantings still yields an empty string.
                if(!IsVehiculePerso || Grantings == null || !Grantings.Any())
                {
                    return string.Empty;
                }

                // Only the first entry counts, so list order decides the owner. Example:
                // IsVehiculePerso true with grantings [A, B] yields A's Name.
                return Grantings.First().Name;
            }
        }
    }
}
