/*
 * Sync entity holding a company's rate settings for one Devise from AppliesFrom onwards. Its
 * initial condition keeps only the rows whose CompanyID equals the {CompanyID} placeholder.
 */
using System;
using obsario;
using obsario.Attributes;

namespace obsario.Model
{
	[SyncEntity]
	[SyncInitialCondition("CompanyID = {CompanyID}")]
	public class DeviseConvRateModel : obsarioModel
	{
		[SyncEntityField]
		public DateTime AppliesFrom { get; set; }
		[SyncEntityField]
		[SyncEntityReference(typeof(CompanyModel))]
		public int CompanyID { get; set; }
		[SyncEntityField]
		[SyncEntityReference(typeof(DeviseModel))]
		public long DeviseID { get; set; }
		[SyncEntityField]
		public decimal? FixedConvRate { get; set; }
		[SyncEntityField]
		[SyncEntityIdentifier]
		public int ID { get; set; }
		[SyncEntityField]
		public bool IsFixedRate { get; set; }
	}
}
