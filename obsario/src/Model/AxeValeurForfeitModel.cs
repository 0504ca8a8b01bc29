/*
 * Holds a fixed forfeit amount for one axis value inside one expense category. The value's
 * grantings come as an extra list that is skipped in comparison.
 */
using System.Collections.Generic;

using obsario.Attributes;

namespace obsario.Model
{
	[SyncEntity]
	[DeepComparable]
	[SyncInitialCondition("([AxeValeurForfeits].[AxeValeurID] is null or exists (select * from [Axes] inner join [AxeValeurs] on [Axes].ID = [AxeValeurs].AxeID where [AxeValeurs].ID = [AxeValeurForfeits].[AxeValeurID] and [Axes].CompanyID = {CompanyID})) and exists (select * from [ExpenseReportTypes] inner join [ExpenseCategories] on [ExpenseCategories].[ExpenseReportTypeID] = [ExpenseReportTypes].[ID]  where [ExpenseCategories].[ID] = [AxeValeurForfeits].[ExpenseCategoryID] and exists (select * from ExpenseReportTypeWfProfiles wfp where wfp.ExpenseReportTypeID = [ExpenseReportTypes].[ID] and wfp.CompanyID = {CompanyID}))")]
	public partial class AxeValeurForfeitModel : obsarioModel
	{
		#region Properties

		/// <summary>
		/// The class predicate accepts a null AxeValeurID column. Otherwise the value must sit on
		/// an axis of the {CompanyID} company. In both cases the category's expense report type
		/// needs a workflow profile row for that company.
		/// </summary>
		[SyncEntityField]
		[SyncEntityReference(typeof(AxeValeurModel))]
		public int AxeValeurID { get; set; }

		[SyncEntityField]
		[SyncEntityReference(typeof(ExpenseCategoryModel))]
		public int ExpenseCategoryID { get; set; }

		[SyncEntityField]
		public decimal ForfeitAmount { get; set; }

		[SyncEntityField]
		[SyncEntityIdentifier]
		public int ID { get; set; }

		[SyncEntityField]
		public string UniqueID { get; set; }

		#endregion

		#region SkipComparison Properties

		[SkipComparison]
		public List<AxeValeurGrantingModel> AxeValeurGrantings { get; set; }

		#endregion
	}
}
