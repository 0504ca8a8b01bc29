/*
 * Holds one property change inside an audit entry, linked to that entry through AuditEntryID, with
 * the old and new values as text.
 */
using obsario.Attributes;
using System;
using System.Xml.Serialization;


namespace obsario.Model
{
	public class AuditDetailModel: obsarioModel
	{
		#region Public Properties

		public Guid AuditEntryID { get; set; }

		public Guid ID { get; set; }

		public string NewValue { get; set; }

		public string OldValue { get; set; }

		public string PropertyName { get; set; }

		#endregion

		#region XmlIgnore Properties

		/// <summary>
		/// XmlSerializer leaves out the XmlIgnore properties below, so they never appear in
		/// serialized output.
		/// </summary>
		[XmlIgnore]
		public bool Mapped { get; set; }

		[XmlIgnore]
		public int Position { get; set; }

		[XmlIgnore]
		public string UnmappedPropertyName { get; set; }

		[XmlIgnore]
		public bool ShowOnlyNewValue { get; set; }

		#endregion

		#region SkipTypeScriptProperty Properties

		[SkipTypeScriptProperty]
		public bool ValueChanged
		{
			// This is a plain string comparison. Two nulls count as unchanged, while null against
			// an empty string counts as changed.
			get { return OldValue != NewValue; }
		}

		#endregion
	}
}
