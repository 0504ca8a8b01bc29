/*
 * Maps rows of the SyncServerPackages table, each holding a JSON payload with its creation time
 * and an optional processing time.
 */
using SQLite;
using System;

namespace obsario.Mobile.Provider.DbEntities
{
	[Table("SyncServerPackages")]
	public partial class SyncServerPackage
	{
		[PrimaryKey]
		public long ID { get; set; }
		public string UniqueID { get; set; }
		public string Json { get; set; }
		public DateTime DateCreation { get; set; }
		public DateTime? DateProcessing { get; set; }
		public int MobileDeviceID { get; set; }
	}
}
