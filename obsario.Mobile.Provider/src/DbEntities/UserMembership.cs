/*
 * Maps UserMemberships rows, each linking a user to a parent ID; no primary key is declared.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
	[Table("UserMemberships")]
	public partial class UserMembership
	{
		public int UserID { get; set; }
		public int Parents_ID { get; set; }
	}
}
