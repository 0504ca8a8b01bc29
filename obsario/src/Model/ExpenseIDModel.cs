/*
 * Wraps a single long ID tagged as a reference to ExpenseModel.
 */
namespace obsario.Model {
	[obsario.Attributes.SkipTypeScriptGeneration()]
	public class ExpenseIDModel {
		[obsario.Attributes.SyncEntityReference(typeof(obsario.Model.ExpenseModel))]
		public long ID { get; set; }
	}
}
