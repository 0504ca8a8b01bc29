/*
 * Maps VehiculeDocuments rows, each attaching a typed, commented document reference string to a
 * vehicle ID.
 */
using SQLite;
using System;

namespace obsario.Mobile.Provider.DbEntities
{
	[Table("VehiculeDocuments")]
	public partial class VehiculeDocument
	{
		[PrimaryKey]
		public int ID { get; set; }
		public int VehiculeID { get; set; }
		public string Type { get; set; }
		public string Comment { get; set; }
		public string Document_ID { get; set; }
	}
}
