/*
 * Carries an integer ID tagged as a reference to AxeValeurModel, plus two optional flags that stay
 * null when unset.
 */
namespace obsario.Model {
	[obsario.Attributes.SkipTypeScriptGeneration()]
	public class AxeValeurIDModel {
		[obsario.Attributes.SyncEntityReference(typeof(obsario.Model.AxeValeurModel))]
		public int ID { get; set; }
		public bool? DeleteWorkstepAxeValue { get; set; }
		public bool? SetOrphans { get; set; }
	}
}
