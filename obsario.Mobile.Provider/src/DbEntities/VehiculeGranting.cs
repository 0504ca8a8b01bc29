/*
 * Maps VehiculeGrantings rows, each linking a vehicle ID to an entity ID with a modification date.
 */
using SQLite;
using System;

namespace obsario.Mobile.Provider.DbEntities
{
	[Table("VehiculeGrantings")]
	public partial class VehiculeGranting
	{
		[PrimaryKey]
		public int ID { get; set; }
		public int VehiculeID { get; set; }
		public int EntityID { get; set; }
		public DateTime LastModificationDate { get; set; }
	}
}
