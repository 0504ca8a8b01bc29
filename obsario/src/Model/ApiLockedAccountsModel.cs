/*
 * Plain record of a locked account, with creation and expiration dates, keyed by Id and excluded
 * from TypeScript generation.
 */
using System;

using obsario.Attributes;

namespace obsario.Model
{
	[SkipTypeScriptGeneration]
	public class ApiLockedAccountsModel : obsarioModel
	{

		#region Public Properties

		public int AccountID { get; set; }

		public DateTime CreationDate { get; set; }

		public DateTime ExpirationDate { get; set; }

		public int Id { get; set; }

		#endregion
	}
}
