/*
 * Grants an axis value to the entity named by EntityID, with a last-modification date.
 */
using System;

using obsario.Attributes;

namespace obsario.Model
{
	/// <summary>
	/// Both predicates keep a row when EntityID equals the {UserID} placeholder, or when it equals
	/// Parents_ID in one of that user's UserMemberships rows.
	/// </summary>
	[SyncEntity]
	[SyncResultCondition("(EntityID = {UserID} or exists (select * from [UserMemberships] where [UserID] = {UserID} and Parents_ID = [AxeValeurGrantings].[EntityID]))")]
	[SkipTypeScriptResourceGeneration]
	[SyncInitialCondition("EntityID = {UserID} or exists (select * from [UserMemberships] where [UserID] = {UserID} and Parents_ID = [AxeValeurGrantings].[EntityID])")]
	public class AxeValeurGrantingModel : obsarioModel
	{
		#region Properties

		[SyncEntityField]
		[SyncEntityReference(typeof(AxeValeurModel))]
		public int AxeValeurID { get; set; }

		[SyncEntityField]
		public int EntityID { get; set; }

		[SyncEntityField]
		[SyncEntityIdentifier]
		public int Id { get; set; }

		[SyncEntityField]
		public DateTime? LastModificationDate { get; set; }

		#endregion
	}
}
