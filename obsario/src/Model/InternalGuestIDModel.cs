/*
 * Wraps a single integer ID tagged as a reference to InternalGuestModel.
 */
namespace obsario.Model {
	[obsario.Attributes.SkipTypeScriptGeneration()]
	public class InternalGuestIDModel {
		[obsario.Attributes.SyncEntityReference(typeof(obsario.Model.InternalGuestModel))]
		public int ID { get; set; }
	}
}
