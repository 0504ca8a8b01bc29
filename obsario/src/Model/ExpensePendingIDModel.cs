/*
 * Wraps a single integer ID tagged as a reference to ExpensePendingModel.
 */
namespace obsario.Model {
	[obsario.Attributes.SkipTypeScriptGeneration()]
	public class ExpensePendingIDModel {
		[obsario.Attributes.SyncEntityReference(typeof(obsario.Model.ExpensePendingModel))]
		public int ID { get; set; }
	}
}
