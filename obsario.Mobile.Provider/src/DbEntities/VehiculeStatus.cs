/*
 * Maps VehiculeStatus rows: a typed, labelled status for a vehicle from a start date, with an
 * optional deletion date.
 */
using SQLite;
using System;

namespace obsario.Mobile.Provider.DbEntities
{
	[Table("VehiculeStatus")]
	public partial class VehiculeStatus
	{
		[PrimaryKey]
		public int ID { get; set; }
		public string UniqueID { get; set; }
		public int VehiculeID { get; set; }
		public string Type { get; set; }
		public string Label { get; set; }
		public DateTime StartDate { get; set; }
		public DateTime? Deleted { get; set; }
	}
}
