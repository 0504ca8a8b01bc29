/*
 * A compact vehicle record holding ownership flags, Marque, Modele and Immatriculation strings,
 * type, fuel and classification ids, and per-km data.
 */
namespace obsario.Model
{
	public class VehicleLightModel
	{
		public int ID { get; set; }

		public int CompanyID { get; set; }

		public string UniqueID { get; set; }

		public bool IsVehiculePerso { get; set; }

		/// <summary>
		/// Nullable, unlike IsVehiculePerso, so loan and rental can be left unset.
		/// </summary>
		public bool? IsVehiculeLoan { get; set; }

		public bool? IsVehiculeRental { get; set; }

		public string Marque { get; set; }

		public string Modele { get; set; }

		public string Immatriculation { get; set; }

		public int VehiculeTypeID { get; set; }

		public decimal? IndemniteKm { get; set; }

		public int? VehiculeBaremKmID { get; set; }

		public int? VehiculePersoNbKmInit { get; set; }

		/// <summary>
		/// A short, and non-nullable, unlike the initial km count above it.
		/// </summary>
		public short VehiculePersoPeriodeInit { get; set; }

		public int? NbChevaux { get; set; }

		public int VehiculeFuelID { get; set; }

		public int VehiculeClassificationID { get; set; }

		public bool IsValidatedAccounting { get; set; }

		public string VehiclePersoOwner { get; set; }
	}
}
