/*
 * Link row pairing an ExpenseReportTypeID with an EntityID under its own ID key;
 * LastModificationDate is NULL when unset.
 */
using SQLite;
using System;

namespace obsario.Mobile.Provider.DbEntities
{
	[Table("ExpenseReportTypeGrantings")]
	public class ExpenseReportTypeGranting
	{
		[PrimaryKey]
		public int ID { get; set; }
		public int ExpenseReportTypeID { get; set; }
		public int EntityID { get; set; }
		public DateTime? LastModificationDate { get; set; }
	}
}
