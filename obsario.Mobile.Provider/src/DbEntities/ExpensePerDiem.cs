/*
 * Row shape for the ExpensePerDiems table: ID is the key sqlite-net uses for update and delete,
 * and HostPlaceID is int?, so it stores NULL when no place ID is set.
 */
using obsario.Model;
using SQLite;
using System;
using System.Dynamic;

namespace obsario.Mobile.Provider.DbEntities
{
	[Table("ExpensePerDiems")]
	public class ExpensePerDiem
	{
		[PrimaryKey]
		public int ID { get; set; }
		public string UniqueID { get; set; }
		public DateTime CreationDate { get; set; }
		public string Label { get; set; }
		public DateTime? Deleted { get; set; }
		public int CreationUserID { get; set; }
		public int AffectedUserID { get; set; }
		public int AccountID { get; set; }
		public string PerDiemType { get; set; }
		public string HostPlaceInputName { get; set; }
		public int? HostPlaceID { get; set; }
	}


}
