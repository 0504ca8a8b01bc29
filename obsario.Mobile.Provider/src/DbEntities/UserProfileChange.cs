/*
 * Maps UserProfileChanges rows, each a request to move a user from one profile ID to another on a
 * planned date.
 */
using SQLite;
using System;

namespace obsario.Mobile.Provider.DbEntities
{
	[Table("UserProfileChanges")]
	public partial class UserProfileChange
	{
		[PrimaryKey]
		public int ID { get; set; }
		public string UniqueID { get; set; }
		public int UserID { get; set; }
		public DateTime RequestDate { get; set; }
		public int RequestedByUserID { get; set; }
		public DateTime PlannedDate { get; set; }
		public DateTime NewReportBlockingDate { get; set; }
		public int ActualUserProfileID { get; set; }
		public int NewUserProfileID { get; set; }
		/// <summary>
		/// Null in these date columns means no completion, abandonment or deletion date is stored.
		/// </summary>
		public DateTime? ChangeDone { get; set; }
		public DateTime? ChangeAbandoned { get; set; }
		public DateTime? Deleted { get; set; }
	}
}
