/*
 * Row shape for the FavTrips table, one saved trip of a UserID with Departure, Arrival and a
 * required decimal Distance. Source is byte?, so it holds 0 to 255 or NULL.
 */
using SQLite;
using System;

namespace obsario.Mobile.Provider.DbEntities
{
	[Table("FavTrips")]
	public class FavTrip
	{
		[PrimaryKey]
		public int ID { get; set; }
		public string Name { get; set; }
		public string Departure { get; set; }
		public string Arrival { get; set; }
		public decimal Distance { get; set; }
		public DateTime CreationDate { get; set; }
		public DateTime? LastModificationDate { get; set; }
		public DateTime? Deleted { get; set; }
		public string UniqueID { get; set; }
		public int UserID { get; set; }
		public byte? Source { get; set; }
		public string DocumentID { get; set; }
	}
}
