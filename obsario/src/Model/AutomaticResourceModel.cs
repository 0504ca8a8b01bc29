/*
 * Shared base for the automatic import and export models. It holds the account, connection module
 * and parameters, connector and module names, schedule dates, notification mails, the last result
 * and a soft-delete date.
 */
using System;

using obsario.Attributes;
using obsario.Model;

namespace obsario.Model
{
	public class AutomaticResourceModel : obsarioModel
	{
		#region Public Properties

		public int AccountID { get; set; }

		public string ConnectionModule { get; set; }

		public string ConnectionParams { get; set; }

		public string ConnectorNameTradCode { get; set; }

		public DateTime? Deleted { get; set; }

		public bool EnabledFlag { get; set; }

		public int? ExternalConnectorID { get; set; }

		public string ExtraParameters { get; set; }

		public int Id { get; set; }

		public string LastResult { get; set; }

		public DateTime? LastTreatmentDate { get; set; }

		public string MailsToNotify { get; set; }

		public string ModuleName { get; set; }

		public DateTime? NextTreatmentDate { get; set; }

		public string ResourceType { get; set; }

		public bool SummaryByMail { get; set; }

		/// <summary>
		/// Typed as object, so any value can be stored here and the model imposes no shape on it.
		/// </summary>
		public object ActionButtons { get; set; }

		public int? FailedTransactionCount { get; set; }

		#endregion

	}
}
