/*
 * Builds an automatically created expense for a report, user and category without saving it. It
 * loads the report, the user, the user's company and the category, then sets default fields and
 * chooses the expense type from the category type. The category's axe statuses are applied next,
 * and the given template is applied after them, so the template's values are assigned last over
 * the defaults. Currency, the foreign flag, mileage, reimbursable amounts, limits, taxes and the
 * incomplete state are then computed from the filled expense.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using obsario.Model;
using obsario.Model.Models;

namespace obsario.Manager
{
	public partial class ExpenseManager:BaseManager, IExpenseManager, In2fManager
	{
		#region Auto Create

		/// <summary>
		/// Creates a new expense for the given category and feeds it with default axe
		/// </summary>
		/// <param name="reportId"></param>
		/// <param name="userId"></param>
		/// <param name="categoryId"></param>
		/// <returns name="newExpense"></returns>
		public async Task<ExpenseModel> CreateExpenseAsync(int reportId, int userId, int categoryId, CreateExpenseTemplate template)
		{
			ExpenseReportModel report = reportProvider.Get(reportId);
			UserModel user = userProvider.GetUser(userId, false);
			// The user must have a company, because a null CompanyID makes .Value throw.
			CompanyModel company = companyProvider.Get(user.CompanyID.Value);
			ExpenseCategoryModel category = categoryProvider.GetCategory(categoryId, null);

			ExpenseModel expense = new ExpenseModel();
			expense.AutoCreated = true;
			expense.ExpenseReportID = reportId;
			expense.ExpenseReportTypeID = report.ExpenseReportTypeID;
			expense.ExpenseCategoryID = categoryId;
			expense.AffectedUserID = userId;
			expense.CreationUserID = userId;
			expense.UserDeviseID = user.DeviseID;
			expense.ImputCompanyDeviseID = company.DeviseID;
			expense.IsRebillable = false;
			expense.IsReimbursable = true;
			expense.CreationDate = DateTime.Now.ToUniversalTime();
			expense.Reference = reportManager.GetNextReference(reportId);
			expense.UniqueID = context.NewGuid();
			expense.Receipts = new List<ReceiptModel>();
			expense.ExpenseTaxes = new List<ExpenseTaxeModel>();
			expense.ExpensesAxesValeurs = new List<ExpensesAxesValeurModel>();
			expense.Receipts = new List<ReceiptModel>();
                       
			// The category type maps to the expense type: "Km" gives "Road", "Inter" gives "Time",
			// "PerDiem" stays "PerDiem", and anything else gives "Expense".
			if (category.Type == "Km")
			{
				expense.ExpenseType = "Road";
				string vehicleId = user.GetParameter(UserParameters.DefaultVehicleID);
				VehiculeModel vehicle = null;

				if (!string.IsNullOrEmpty(vehicleId))
				{
					vehicle = vehicleProvider.GetVehicle(vehicleId);

					if (vehicle != null)
					{
						expense.MileageVehiculeID = vehicle.ID;
						// When a default vehicle is found, reimbursability follows whether the
						// vehicle is personal; otherwise the earlier default of true stays.
						expense.IsReimbursable = vehicle.IsVehiculePerso;
					}
				}
			}
			else if (category.Type == "Inter")
			{
				expense.ExpenseType = "Time";
			}
			else if (category.Type == "PerDiem")
			{
				expense.ExpenseType = "PerDiem";
			}
			else
			{
				expense.ExpenseType = "Expense";
			}

			fillAxeComplementaire(expense, category, user);
            fillAxeSpecifics(expense, category, user);
            fillPaymentmethod(expense, category, user);

			AxeStatusInCategModel rebillableStatus = category == null ? null : category.AxeStatus.FirstOrDefault(st => st.Axe.SpecificCode == "Rebillable");
			// A missing default value counts as false, so the expense is rebillable only when the
			// category's axe explicitly defaults to true.
			if (rebillableStatus != null && rebillableStatus.DefaultRebillableValue.GetValueOrDefault() == true)
			{
				expense.IsRebillable = true;
			}

			AxeStatusInCategModel reimbursableStatus = category.AxeStatus.FirstOrDefault(st => st.Axe.SpecificCode == "Reimbursable" && st.Axe.CompanyID == user.CompanyID);
			if (reimbursableStatus != null)
			{
				// A forced value of true makes the expense non-reimbursable, overriding the
				// vehicle rule above.
				if (reimbursableStatus.ForcedReimbursableValue.GetValueOrDefault())
				{
					expense.IsReimbursable = false;
				}
			}

            feedFromTemplate(expense, category, user, template);

			await updateExchangeRate(expense, user);
			// This is checked after the template and the exchange-rate step, comparing the expense
			// currency with the user's own currency.
			expense.IsForeignExpense = expense.DeviseID != user.DeviseID;
			if (expense.ExpenseType == "Road" && report.ReportMasterType == "Reports")
			{
				updateMileage(expense, user);
			}
			// Both reimbursable amounts start at the amount including tax, and they are set before
			// the limit or forfeit step runs.
			expense.AmountReimbursableCalculated = expense.AmountTTC;
			expense.AmountReimbursableEffective = expense.AmountTTC;

			if (category.LimitOrForfeitOrNone != null)
			{
				updateLimitOrForfeit(expense, category);
			}

			fillTaxes(expense, category);
            updateIncompleteState(expense, category, user);

			return expense;
		}
		#endregion
	}
}
