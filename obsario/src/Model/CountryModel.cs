/*
 * Describes a country row as a sync entity. Every property except AllowFuelSpecificRules carries
 * SyncEntityField, and ID is the identifier. DateFormatID and DeviseID are marked as references to
 * DateFormatModel and DeviseModel.
 */
using System;
using obsario;
using obsario.Attributes;

namespace obsario.Model
{
	[SyncEntity]
	public class CountryModel : obsarioModel
	{
		[SyncEntityField]
		public string Culture { get; set; }
		[SyncEntityField]
		public bool? CurrencyBeforeAmount { get; set; }
		[SyncEntityField]
		[SyncEntityReference(typeof(DateFormatModel))]
		public int? DateFormatID { get; set; }
		[SyncEntityField]
		[SyncEntityReference(typeof(DeviseModel))]
		public long DeviseID { get; set; }
		[SyncEntityField]
		public DateTime? ExternalArchivingActivationDate { get; set; }
		[SyncEntityField]
		public string ExternalArchivingModule { get; set; }
		[SyncEntityField]
		[SyncEntityIdentifier]
		public int ID { get; set; }
		[SyncEntityField]
		public bool? IsInEurope { get; set; }
		[SyncEntityField]
		public string Name { get; set; }
		[SyncEntityField]
		public string UniqueID { get; set; }
		[SyncEntityField]
		public decimal? VatDecimalRound { get; set; }

		public bool AllowFuelSpecificRules { get; set; }
	}
}
