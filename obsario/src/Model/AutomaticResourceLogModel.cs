/*
 * Logs one run of an automatic resource, tied to it by AutomaticResourceId. It holds start, end
 * and creation dates, a status, and the messages from each attempt.
 */
using System;

using obsario.Attributes;

namespace obsario.Model
{
	public class AutomaticResourceLogModel : obsarioModel
	{
		#region Public Properties

		/// <summary>
		/// Int16 limits the stored attempt count to at most 32767.
		/// </summary>
		public Int16 Attempts { get; set; }

		public string AttemptsMessages { get; set; }

		public int AutomaticResourceId { get; set; }

		public DateTime CreationDate { get; set; }

		public DateTime EndDate { get; set; }

		public int Id { get; set; }

		public string LastMessage { get; set; }

		public string ModuleDatas { get; set; }

		public DateTime StartDate { get; set; }

		public string Status { get; set; }

		#endregion
	}
}
