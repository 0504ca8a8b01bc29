/*
 * Sync entity for a date format, referenced by CountryModel.DateFormatID. Every property carries
 * SyncEntityField, and ID is the identifier.
 */
using obsario;
using obsario.Attributes;

namespace obsario.Model
{
	[SyncEntity]
	public class DateFormatModel : obsarioModel
	{
		[SyncEntityField]
		public bool? ForAccountingOnly { get; set; }
		[SyncEntityField]
		public string Format { get; set; }
		[SyncEntityField]
		public string FormatLong { get; set; }
		[SyncEntityField]
		[SyncEntityIdentifier]
		public int ID { get; set; }
		[SyncEntityField]
		public bool? MonthFirst { get; set; }
		[SyncEntityField]
		public string UniqueID { get; set; }
	}
}
