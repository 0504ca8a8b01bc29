/*
 * Maps UserProfiles rows, each an activatable profile with a translation code, scoped to an
 * account.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
	[Table("UserProfiles")]
	public partial class UserProfile
	{
		[PrimaryKey]
		public int ID { get; set; }
		public string UniqueID { get; set; }
		public string TradCode { get; set; }
		public bool Activated { get; set; }
		public int AccountID { get; set; }
	}
}
