/*
 * Sync entity listing, in Order, the categories that a parent expense category is split into. The
 * initial condition keeps a row only when its parent category belongs to a report type whose
 * MasterType is Reports or MissionOrders. That report type must also have an
 * ExpenseReportTypeWfProfiles row for the {CompanyID} company.
 */
using obsario;
using obsario.Attributes;

namespace obsario.Model
{
	[SyncEntity]
	[SyncInitialCondition("exists (select * from [ExpenseCategories] INNER JOIN [ExpenseReportTypes] ON [ExpenseCategories].ExpenseReportTypeID = [ExpenseReportTypes].ID where [ExpenseCategoryParentID] = [ExpenseCategories].ID and [ExpenseReportTypes].MasterType IN ('Reports', 'MissionOrders') and exists (select * from ExpenseReportTypeWfProfiles wfp where wfp.ExpenseReportTypeID = [ExpenseReportTypes].[ID] and wfp.CompanyID = {CompanyID}))")]
	public class ExpenseCategorieDefaultSplitModel : obsarioModel
	{
		/// <summary>
		/// Unlike ExpenseCategoryParentID, this ID carries no SyncEntityReference.
		/// </summary>
		[SyncEntityField]
		public int ExpenseCategoryIDToSplit { get; set; }
		[SyncEntityField]
		[SyncEntityReference(typeof(ExpenseCategoryModel))]
		public int ExpenseCategoryParentID { get; set; }
		[SyncEntityField]
		[SyncEntityIdentifier]
		public int ID { get; set; }
		[SyncEntityField]
		public short Order { get; set; }

		public ExpenseCategoryModel ExpenseCategoryParent { get; set; }
		public ExpenseCategoryModel ExpenseCategoryToSplit { get; set; }
	}
}
