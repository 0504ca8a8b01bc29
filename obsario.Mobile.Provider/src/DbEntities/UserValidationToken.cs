/*
 * Maps UserValidationTokens rows: a token string keyed by ID.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
	[Table("UserValidationTokens")]
	public partial class UserValidationToken
	{
		[PrimaryKey]
		public int ID { get; set; }
		public string Token { get; set; }
	}
}
