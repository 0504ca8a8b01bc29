/*
 * Pairs an integer ID tagged as a reference to ExpensePerDiemExpenseModel with a free-text
 * DeleteMessage string.
 */
namespace obsario.Model {
	[obsario.Attributes.SkipTypeScriptGeneration()]
	public class ExpensePerDiemExpenseIDModel {
		[obsario.Attributes.SyncEntityReference(typeof(obsario.Model.ExpensePerDiemExpenseModel))]
		public int ID { get; set; }
		public string DeleteMessage { get; set; }
	}
}
