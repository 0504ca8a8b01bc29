/*
 * Describes one value of an axis: its code, translation code, validity dates, optional parent
 * value, rebillable settings and a restricted-grantings flag. It also carries extra display
 * fields, grantings and repartitions. The type is DeepComparable with ID skipped. Most extra
 * fields are SkipComparison, while Grantings and Repartition are compared against the names given
 * in CompareTo and marked OptionalComparison.
 */
using System;
using System.Collections.Generic;

using obsario.Attributes;

namespace obsario.Model
{
	/// <summary>
	/// The initial predicate keeps values whose axis belongs to the {CompanyID} company.
	/// RegisterDependantEntity names AxeValeurGrantingModel as dependent on this type.
	/// </summary>
	[SyncEntity]
	[DeepComparable]
	[SkipComparison("ID")]
	[SyncInitialCondition("exists (select * from [Axes] where [ID] = [AxeValeurs].[AxeID] and CompanyID = {CompanyID})")]
	[RegisterDependantEntity(typeof(AxeValeurGrantingModel))]
	public class AxeValeurModel : obsarioModel
	{
		#region Properties

		[SyncEntityField]
		[SyncEntityReference(typeof(AxeModel))]
		public int AxeID { get; set; }

		[SyncEntityField]
		public string Code { get; set; }

		[SyncEntityField]
		public DateTime? CreationDate { get; set; }

		[SyncEntityField]
		public int? CreationUserID { get; set; }

		[SyncEntityField]
		public DateTime? Deleted { get; set; }

		[SyncEntityField]
		[SyncEntityIdentifier]
		public int ID { get; set; }

		[SyncEntityField]
		public string ImpactRebillableValue { get; set; }

		[SyncEntityField]
		public bool? MakeCommentMandatory { get; set; }

		/// <summary>
		/// A value may point to another AxeValeurModel as its parent.
		/// </summary>
		[SyncEntityField]
		[SyncEntityReference(typeof(AxeValeurModel))]
		public int? ParentAxeValeurID { get; set; }

		[SyncEntityField]
		public bool RestreintGrantings { get; set; }

		[SyncEntityField]
		public string TradCode { get; set; }

		[SyncEntityField]
		public string UniqueID { get; set; }

		[SyncEntityField]
		public bool? UserCanChangeRebillable { get; set; }

		[SyncEntityField]
		public DateTime? ValidityDateFrom { get; set; }

		[SyncEntityField]
		public DateTime? ValidityDateTo { get; set; }

		#endregion

		#region SkipComparison Properties

		[SkipComparison]
		public string Name { get; set; }

		[SkipComparison]
		public string ParentTradCode { get; set; }

		#endregion

		#region Custom Properties

		[SkipComparison]
		public string ParentCode { get; set; }

		[SkipComparison]
		public string CreatedBy { get; set; }

		#endregion

		#region Grantings

		[CompareTo("AxeValeurGrantings")]
		[OptionalComparison]
		public List<GrantingsModel> Grantings { get; set; }

		#endregion

		#region Repartitions

		[SkipComparison]
		public bool? HasRepartition { get; set; }

		[CompareTo("ExportAccountingAnalyticGroups")]
		[OptionalComparison]
		public List<ExportAccountingAnalyticGroupModel> Repartition { get; set; }

		#endregion

		#region Df

		[SkipComparison]
		public string ExtraLabel { get; set; }

		[SkipComparison]
		public string ClientAddress { get; set; }

		#endregion

		#region Methods

		/// <summary>
		/// True only when Code holds a non-whitespace character and is at most 255 characters long.
		/// A null, empty or all-space code gives false, as does a 256-character code.
		/// </summary>
		[SkipComparison]
		public bool IsCodeValidLength => !String.IsNullOrWhiteSpace(Code) && !(Code.Length > 255);

		#endregion
	}
}
