/*
 * Maps Vehicules rows: descriptive text columns, reimbursement settings and ownership flags. Its
 * integer ID columns are named after other entities in this folder, such as VehiculeTypeID,
 * VehiculeFuelID, VehiculeClassificationID and VehiculeBaremKmID; no foreign key is declared.
 */
using SQLite;
using System;

namespace obsario.Mobile.Provider.DbEntities
{
	[Table("Vehicules")]
	public partial class Vehicule
	{
		[PrimaryKey]
		public int ID { get; set; }
		public string UniqueID { get; set; }
		public string Marque { get; set; }
		public string Modele { get; set; }
		public string Immatriculation { get; set; }
		public int? NbChevaux { get; set; }
		public decimal? IndemniteKm { get; set; }
		public DateTime? Deleted { get; set; }
		public DateTime? LastModificationDate { get; set; }
		public DateTime CreationDate { get; set; }
		public bool IsValidatedAccounting { get; set; }
		public string CarteGrisePhoto { get; set; }
		public string TypeRemboursement { get; set; }
		public int? VehiculeBaremKmID { get; set; }
		public int? VehiculePersoNbKmInit { get; set; }
		/// <summary>
		/// VehiculePersoPeriodeInit is a non-nullable short, so an object that never sets it holds
		/// 0 rather than null.
		/// </summary>
		public short VehiculePersoPeriodeInit { get; set; }
		public bool RestreintGrantings { get; set; }
		public bool IsVehiculePerso { get; set; }
		/// <summary>
		/// IsVehiculeLoan and IsVehiculeRental are nullable, unlike IsVehiculePerso, so each can be
		/// null as well as true or false.
		/// </summary>
		public bool? IsVehiculeLoan { get; set; }
		public bool? IsVehiculeRental { get; set; }
		public int VehiculeClassificationID { get; set; }
		public int VehiculeTypeID { get; set; }
		public int VehiculeFuelID { get; set; }
		public int CreationUserID { get; set; }
		public long? IndemniteDeviseID { get; set; }
		public int CompanyID { get; set; }
	}
}
