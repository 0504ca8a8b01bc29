/*
 * Sync entity with a long identifier, matching the long DeviseID used by the country, rate and
 * used-list models.
 */
using obsario;
using obsario.Attributes;

namespace obsario.Model
{
	[SyncEntity]
	public partial class DeviseModel : obsarioModel
	{
		[SyncEntityField]
		public string Code { get; set; }
		[SyncEntityField]
		public string CodeISO { get; set; }
		[SyncEntityField]
		[SyncEntityIdentifier]
		public long ID { get; set; }
		[SyncEntityField]
		public string Libelle { get; set; }
		[SyncEntityField]
		public int? OnlinePaymentMultiplicator { get; set; }
		[SyncEntityField]
		public string Sigle { get; set; }
		[SyncEntityField]
		public string UniqueID { get; set; }
		/// <summary>
		/// The only property without SyncEntityField, and non-nullable, unlike
		/// CountryModel.VatDecimalRound.
		/// </summary>
		public decimal VatDecimalRound { get; set; }
	}
}
