/*
 * Carries a report ID tagged as a reference to ExpenseReportModel, an optional user ID tagged as a
 * reference to EntityModel, and an optional IsAutomatic flag.
 */
namespace obsario.Model {
	[obsario.Attributes.SkipTypeScriptGeneration()]
	public class ReportIDModel {
		[obsario.Attributes.SyncEntityReference(typeof(obsario.Model.ExpenseReportModel))]
		public int ID { get; set; }

		[obsario.Attributes.SyncEntityReference(typeof(obsario.Model.EntityModel))]
		public int? RealUserID { get; set; }

		public bool? IsAutomatic { get; set; }
	}
}
