/*
 * Sync entity for a limit on an expense category: an amount with a calculation mode, a period, an
 * alert flag and an optional proportional cap. The limit can be narrowed by AxeValeurID, or by
 * SpecificAxeID with SpecificValue. The class is marked DeepComparable, and the four non-sync
 * properties at the end carry SkipComparison. The initial condition keeps rows whose AxeValeurID
 * is null or belongs to an Axe of the {CompanyID} company, and whose category's report type has an
 * ExpenseReportTypeWfProfiles row for that company.
 */
using System.Collections.Generic;
using obsario;
using obsario.Attributes;

namespace obsario.Model
{
	[SkipTypeScriptResourceGeneration]
	[SyncEntity]
	[DeepComparable]
	[SyncInitialCondition("([ExpenseCategoryLimits].[AxeValeurID] is null or exists (select * from [Axes] inner join [AxeValeurs] on [Axes].ID = [AxeValeurs].AxeID where [AxeValeurs].ID = [ExpenseCategoryLimits].[AxeValeurID] and [Axes].CompanyID = {CompanyID})) and exists (select * from [ExpenseReportTypes] inner join [ExpenseCategories] on [ExpenseCategories].[ExpenseReportTypeID] = [ExpenseReportTypes].[ID]  where [ExpenseCategories].[ID] = [ExpenseCategoryLimits].[ExpenseCategoryID] and exists (select * from ExpenseReportTypeWfProfiles wfp where wfp.ExpenseReportTypeID = [ExpenseReportTypes].[ID] and wfp.CompanyID = {CompanyID}))")]
	public class ExpenseCategoryLimitModel : obsarioModel, ICategoryLimit
	{
		[SyncEntityField]
		public decimal Amount { get; set; }
		[SyncEntityField]
		[SyncEntityReference(typeof(AxeValeurModel))]
		public int? AxeValeurID { get; set; }
		[SyncEntityField]
		public string CalculationMode { get; set; }
		[SyncEntityField]
		[SyncEntityReference(typeof(ExpenseCategoryModel))]
		public int ExpenseCategoryID { get; set; }
		[SyncEntityField]
		[SyncEntityIdentifier]
		public int ID { get; set; }
		[SyncEntityField]
		public bool IsAlert { get; set; }
		[SyncEntityField]
		public decimal? MaxProportionalAmount { get; set; }
		[SyncEntityField]
		public string Period { get; set; }
		[SyncEntityField]
		[SyncEntityReference(typeof(AxeModel))]
		public int? SpecificAxeID { get; set; }
		[SyncEntityField]
		public string SpecificValue { get; set; }
		[SyncEntityField]
		public string UniqueID { get; set; }

		[SkipComparison]
		public List<AxeValeurGrantingModel> AxeValeurGrantings { get; set; }
		[SkipComparison]
		public string Code { get; set; }
		[SkipComparison]
		public bool MaxProportionalAmountCapped { get; set; }
		[SkipComparison]
		public AxeModel SpecificAxe { get; set; }
	}
}
