/*
 * Maps UserCompanyChanges rows, each a requested move of a user from one company and hierarchy to
 * another, with request, planned and report-blocking dates.
 */
using SQLite;
using System;

namespace obsario.Mobile.Provider.DbEntities
{
	[Table("UserCompanyChanges")]
	public partial class UserCompanyChange
	{
		[PrimaryKey]
		public int ID { get; set; }
		public string UniqueID { get; set; }
		public int UserID { get; set; }
		public DateTime RequestDate { get; set; }
		public int RequestedByUserID { get; set; }
		public DateTime PlannedDate { get; set; }
		public DateTime NewReportBlockingDate { get; set; }
		public int ActualCompanyID { get; set; }
		public int NewCompanyID { get; set; }
		public int ActualHierarchyID { get; set; }
		public int NewHierarchyID { get; set; }
		/// <summary>
		/// ChangeDone, ChangeAbandoned and Deleted are nullable dates; null means no such date is
		/// stored for the request.
		/// </summary>
		public DateTime? ChangeDone { get; set; }
		public DateTime? ChangeAbandoned { get; set; }
		public DateTime? Deleted { get; set; }
		public string UserData { get; set; }
		public string UsersToNotify { get; set; }
	}
}
