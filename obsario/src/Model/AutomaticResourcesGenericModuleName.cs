using obsario.Model;

namespace obsario.Model
{
	/// <summary>
	/// Source module names. The OBSARIOExpensesWithReceipts value is "ExpenseReceiptsImport", not
	/// its own name.
	/// </summary>
	[StringEnum]
	public static class AutomaticResourcesGenericModuleName{
		public const string Egencia = "Egencia";
		public const string OBSARIOExpensesWithReceipts = "ExpenseReceiptsImport";
		public const string TravelPerk = "TravelPerk";
		public const string Fairjungle = "Fairjungle";
	}
}
