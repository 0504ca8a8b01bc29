/*
 * Row shape for the ExpenseReports table. ReportNumber, WorkflowID and ExpenseReportAccountingID
 * are nullable, so a row can be stored without them, and the two bool? columns hold NULL, true or
 * false, so readers must treat NULL apart from false.
 */
using obsario.Model;
using SQLite;
using System;

namespace obsario.Mobile.Provider.DbEntities
{
	[Table("ExpenseReports")]
	public class ExpenseReport
	{
		[PrimaryKey]
		public int ID { get; set; }
		public DateTime CreationDate { get; set; }
		public DateTime? LastModificationDate { get; set; }
		public DateTime? Deleted { get; set; }
		public int? ReportNumber { get; set; }
		public string UniqueID { get; set; }
		public int CreationUserID { get; set; }
		public int AffectedUserID { get; set; }
		public int ExpenseReportTypeID { get; set; }
		public string Name { get; set; }
		public int? ExpenseReportAccountingID { get; set; }
		public int CompanyID { get; set; }
		public int? WorkflowID { get; set; }
		public bool? ApproveBeforeCheck { get; set; }
		public bool? IsSyncError { get; set; }
	}
}
