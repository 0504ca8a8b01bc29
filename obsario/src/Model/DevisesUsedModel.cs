/*
 * Sync entity linking a user to a Devise, with the last exchange rate and the time it was updated.
 * The initial condition keeps only the rows whose UserID equals the {UserID} placeholder, so each
 * user receives only their own rows.
 */
using System;
using obsario;
using obsario.Attributes;

namespace obsario.Model
{
	[SkipTypeScriptResourceGeneration]
	[SyncEntity]
	[SyncInitialCondition("UserID = {UserID}")]
	public class DevisesUsedModel : obsarioModel
	{
		[SyncEntityField]
		[SyncEntityReference(typeof(DeviseModel))]
		public long DeviseID { get; set; }
		[SyncEntityField]
		[SyncEntityIdentifier]
		public int ID { get; set; }
		[SyncEntityField]
		public decimal? LastExchangeRate { get; set; }
		[SyncEntityField]
		public DateTime? LastRateUpdate { get; set; }
		[SyncEntityField]
		public string UniqueID { get; set; }
		[SyncEntityField]
		[SyncEntityReference(typeof(UserModel))]
		public int UserID { get; set; }
	}
}
