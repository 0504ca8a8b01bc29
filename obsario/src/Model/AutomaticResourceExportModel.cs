/*
 * Extends AutomaticResourceModel with export settings: a document-archiver flag, plus a reporting
 * file ID and reporting type.
 */
using obsario.Attributes;

namespace obsario.Model
{
	public class AutomaticResourceExportModel : AutomaticResourceModel
	{
		#region Public Properties

		public bool? IsDocumentArchiver { get; set; }

		public int? ReportingFileID { get; set; }

		public string ReportingType { get; set; }

		#endregion

	}
}
