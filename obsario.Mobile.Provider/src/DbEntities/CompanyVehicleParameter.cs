/*
 * Maps rows of the CompanyVehicleParameters table keyed by ID.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("CompanyVehicleParameters")]
    public class CompanyVehicleParameter
    {
	    [PrimaryKey]
	    public int ID { get; set; }

	    public int CompanyID { get; set; }

	    public string VehicleOwnership { get; set; }

	    public int? VehiculeFuelID { get; set; }

	    public string TypeRemboursement { get; set; }

	    /// <summary>
	    /// IndemniteKm, VehiculeFuelID and VehiculeBaremKmID are nullable and store NULL when
	    /// unset.
	    /// </summary>
	    public decimal? IndemniteKm { get; set; }

	    public int? VehiculeBaremKmID { get; set; }

	    /// <summary>
	    /// The three CanUpdate flags and IsRegistrationDocumentRequired are plain bools, so an
	    /// unset flag stores false.
	    /// </summary>
	    public bool CanUpdateVehicleFuel { get; set; }

	    public bool CanUpdateTypeRemboursement { get; set; }

	    public bool CanUpdateNbKmInit { get; set; }

	    public bool IsRegistrationDocumentRequired { get; set; }
    }
}
