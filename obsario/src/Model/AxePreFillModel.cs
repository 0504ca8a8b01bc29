/*
 * Stores a per-user prefill for one axis, optionally pointing to a chosen AxeValeurModel.
 * DeepComparable and SkipComparison mark which properties are excluded from comparison, and
 * AxeValeurCode and Axe are extra fields.
 */
using System;

using obsario.Attributes;
using obsario.Model;

namespace obsario.Model
{
	/// <summary>
	/// ID, UserID and IsPreFilled are listed as skipped for comparison. The initial predicate needs
	/// three things: the row belongs to the {UserID} user, its axis belongs to the {CompanyID}
	/// company, and AxeValeurID is either null or names a row still present in AxeValeurs. The
	/// result predicate checks only the user.
	/// </summary>
	[SyncEntity]
	[DeepComparable]
	[SkipComparison("ID, UserID, IsPreFilled")]

	[SyncResultCondition("UserID = {UserID}")]
	[SyncInitialCondition("UserID = {UserID} and exists (select * From [Axes] where ID = AxePreFills.AxeID and CompanyID = {CompanyID}) and (AxePreFills.AxeValeurID is null or (AxePreFills.AxeValeurID is not null and exists (select * from AxeValeurs where ID = AxePreFills.AxeValeurID)))")]
	public class AxePreFillModel : obsarioModel
	{

		#region Public Properties

		[SyncEntityField]
		[SyncEntityReference(typeof(AxeModel))]
		public int AxeID { get; set; }

		[SyncEntityField]
		[SyncEntityReference(typeof(AxeValeurModel))]
		public int? AxeValeurID { get; set; }

		[SyncEntityField]
		[SyncEntityIdentifier]
		public int ID { get; set; }

		[SyncEntityField]
		public bool IsPreFilled { get; set; }

		[SyncEntityField]
		public string Type { get; set; }

		[SyncEntityField]
		[SyncEntityReference(typeof(UserModel))]
		public int UserID { get; set; }

		#endregion

		#region SkipComparison Properties

		[SkipComparison]
		public string AxeValeurCode { get; set; }

		[SkipComparison]
		public AxeModel Axe { get; set; }

		#endregion

	}
}
