/*
 * Per-company row for automatic accounting, holding an enabled flag, extra parameters, and the
 * last and next treatment dates.
 */
using System;

using obsario.Attributes;

namespace obsario.Model
{
	public class AutomaticAccountingModel : obsarioModel
	{
		#region Public Properties

		public int CompanyID { get; set; }

		public bool? EnabledFlag { get; set; }

		public string ExtraParameters { get; set; }

		public int Id { get; set; }

		public DateTime? LastTreatmentDate { get; set; }

		public DateTime? NextTreatmentDate { get; set; }

		/// <summary>
		/// Typed as the AutomaticAccountingResourceType enum, whereas AutomaticResourceModel keeps
		/// its ResourceType as a string.
		/// </summary>
		public AutomaticAccountingResourceType ResourceType { get; set; }

		#endregion

	}
}
