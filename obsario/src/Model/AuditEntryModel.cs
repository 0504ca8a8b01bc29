/*
 * Describes one audited event: the user, real user and admin user, the entity name and ID, the
 * event date, type, info, IP and host. Its AuditDetailModel rows list the changed properties. IDs
 * are Guids, and every user and account reference is nullable.
 */
using obsario.Attributes;

using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace obsario.Model
{
	public class AuditEntryModel : obsarioModel
	{
		#region Public Properties

		public int? AccountID { get; set; }

		public int? AdminUserID { get; set; }

		public long? EntityID { get; set; }

		public string EntityName { get; set; }

		public DateTime EventDate { get; set; }

		public string EventInfo { get; set; }

		public string EventIP { get; set; }

		public string EventType { get; set; }

		public Guid? GroupID { get; set; }

		public string Host { get; set; }

		public Guid ID { get; set; }

		public int? RealUserID { get; set; }

		public int? UserID { get; set; }

		#endregion

		#region XmlIgnore Properties

		/// <summary>
		/// Details and the three UserModel objects are XmlIgnore, so XmlSerializer output keeps
		/// only the scalar fields above.
		/// </summary>
		[XmlIgnore]
		public List<AuditDetailModel> Details { get; set; }

		[XmlIgnore]
		public UserModel User { get; set; }

		[XmlIgnore]
		public UserModel RealUser { get; set; }

		[XmlIgnore]
		public UserModel AdminUser { get; set; }

		#endregion
	}
}
