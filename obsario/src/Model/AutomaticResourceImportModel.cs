/*
 * Extends AutomaticResourceModel with the file extension used for imports.
 */
using obsario.Attributes;

namespace obsario.Model
{
	public class AutomaticResourceImportModel : AutomaticResourceModel
	{
		#region Public Properties

		public string FileExtension { get; set; }

		#endregion

	}
}
