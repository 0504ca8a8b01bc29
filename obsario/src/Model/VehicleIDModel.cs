/*
 * Wraps a single integer ID tagged as a reference to VehiculeModel.
 */
namespace obsario.Model {
	[obsario.Attributes.SkipTypeScriptGeneration()]
	public class VehicleIDModel {
		[obsario.Attributes.SyncEntityReference(typeof(obsario.Model.VehiculeModel))]
		public int ID { get; set; }
	}
}
