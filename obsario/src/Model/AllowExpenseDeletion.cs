/*
 * Gives the three expense deletion policies All, OnlyCreatedDuringWorflow and No as strings equal
 * to their names.
 */
using obsario.Model;

namespace obsario.Model
{
	[StringEnum]
	public static class AllowExpenseDeletion{
		public const string All = "All";
		public const string OnlyCreatedDuringWorflow = "OnlyCreatedDuringWorflow";
		public const string No = "No";
	}
}
