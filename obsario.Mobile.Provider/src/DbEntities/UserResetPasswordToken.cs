/*
 * Maps UserResetPasswordTokens rows: a token string for a user, with a validity date.
 */
using SQLite;
using System;

namespace obsario.Mobile.Provider.DbEntities
{
	[Table("UserResetPasswordTokens")]
	public partial class UserResetPasswordToken
	{
		[PrimaryKey]
		public int Id { get; set; }
		public string Token { get; set; }
		public DateTime Validity { get; set; }
		public int UserID { get; set; }
	}
}
