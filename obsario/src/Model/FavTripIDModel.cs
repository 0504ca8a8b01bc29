/*
 * Wraps a single integer ID tagged as a reference to FavTripModel.
 */
namespace obsario.Model {
	[obsario.Attributes.SkipTypeScriptGeneration()]
	public class FavTripIDModel {
		[obsario.Attributes.SyncEntityReference(typeof(obsario.Model.FavTripModel))]
		public int ID { get; set; }
	}
}
