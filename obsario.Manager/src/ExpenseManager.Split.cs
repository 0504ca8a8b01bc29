/*
 * Splits an expense into one new expense per split slice and marks the source as the root of that
 * split. Receipts, visible axis values and tax settings are copied onto each new expense. Helpers
 * pick a replacement category for a split expense, and justify a linked card transaction and push
 * its payment method to every split sibling. Others clear external archiving fields on receipts
 * and fill child axis values when the parent value allows exactly one candidate. In
 * createSplittedExpenses, receipt bytes are read once before the slice loop, so each new expense
 * gets its own document copy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Model.Manager;
using obsario.Model.Models;
using obsario.Model.Services;
using obsario.Provider;
using obsario.Services;
using obsario.SharedConfiguration.TaxeService;
using telveTor.Pdf;
using telveTor.Pdf.Data;
using telveTor.Pdf.PCL;
using telveTor.Pdf.Writer;
using telveTor.PDF2Document;
using Newtonsoft.Json;

namespace obsario.Manager
{
	public partial class ExpenseManager : BaseManager, IExpenseManager, In2fManager
	{
		/// <summary>
		/// Returns null when the report type has no active categories. Otherwise it keeps the
		/// current category if it is active, then tries one of the same Type, then "Misc", then the
		/// first active category. Example: the current category is inactive and two active
		/// categories share its Type, so the one whose translated code equals the translated source
		/// name wins, else the first of the two.
		/// </summary>
		private ExpenseCategoryModel findMatchingCategory(ExpenseModel splitExpense)
		{
			var availableCategories = categoryProvider.GetActiveCategoriesInfos(splitExpense.ExpenseReportTypeID);

			if (availableCategories.Count == 0) return null;

			var categoryId = availableCategories.Find((c) => c.ID == splitExpense.ExpenseCategoryID)?.ID;
			if (!categoryId.HasValue)
			{
				var matchingCategories = availableCategories.Where((c) => c.Type == splitExpense.ExpenseCategoryModel?.Type);

				if (matchingCategories.Any())
				{
					var matchingCategory = matchingCategories.Count() == 1 ? matchingCategories.First() : (matchingCategories.FirstOrDefault((c) => appManager.Translate(c.TradCode) == appManager.Translate(splitExpense.ExpenseCategoryModel.Name)) ?? matchingCategories.First());
					categoryId = matchingCategory.ID;
				}
				else categoryId = availableCategories.Find((c) => c.Type == "Misc")?.ID;
			}

			if (!categoryId.HasValue)
			{
				categoryId = availableCategories[0].ID;
			}

			return categoryProvider.GetCategory(categoryId.Value);
		}

		/// <summary>
		/// Drops the first character and parses the rest, so "E12" gives 12 and "EX" gives 0.
		/// </summary>
		private static int _GetIndexForExpense(string expenseReference) {
            return int.TryParse(expenseReference.Substring(1), out int index) ? index : 0;
        }

		private void manageTransactionLink(ExpenseModel expense, List<ExpenseModel> result)
		{
			// Child split expenses are skipped, so a transaction is justified only through the
			// unsplit or source expense.
			if (!expense.NeedToUpdateLinkToTransaction() || expense.IsChildSplitExpense) return;

			// Blocks on the async justification, then runs the same payment-method propagation as
			// manageTransactionLinkAsync.
			Task.Run(() => {
				return cardTransactionManager.JustifyTransactionAsync(expense.LinkedCardTransactionUniqueId, expense.ID, expense.HasReceipts());
			}).Wait();

			updateSplitExpensePaymentMethod(expense, result);
		}

		private async Task manageTransactionLinkAsync(ExpenseModel expense, List<ExpenseModel> result)
		{
			if (!expense.NeedToUpdateLinkToTransaction() || expense.IsChildSplitExpense) return;

			await cardTransactionManager.JustifyTransactionAsync(expense.LinkedCardTransactionUniqueId, expense.ID, expense.HasReceipts());

			updateSplitExpensePaymentMethod(expense, result);
		}

		private void updateSplitExpensePaymentMethod(ExpenseModel expense, List<ExpenseModel> result)
		{
			// Only the split source passes, since after a first split its CreatedFromExpenseID
			// equals its own ID.
			if (expense.CreatedFromExpenseID != expense.ID) return;

			var paymentMethodId = cardTransactionManager.GetRelatedPaymentMethodForTransaction(expense.ID);
			if (!paymentMethodId.HasValue) return;
			// The payment method ID is looked up among the source's axis value IDs; without such a
			// value there is nothing to propagate.
			var expenseAxeValue = expense.ExpensesAxesValeurs.FirstOrDefault((axe) => axe.AxeValeurID == paymentMethodId.Value);

			if (expenseAxeValue == null) return;

			var splitExpensesIds = expenseProvider.GetSplitExpenses(expense.ID);

			// Each sibling is reloaded, adjusted, saved and appended to result, so the caller
			// receives every modified expense.
			foreach (long item in splitExpensesIds)
			{
				ExpenseModel expenseModel = this.GetExpense(item);

				if (expenseModel != null)
				{
					expenseModel.AdjustAssociatedPaymentMethodForCardTransaction(expenseAxeValue);
					expenseProvider.Save(expenseModel);

					result.Add(expenseModel);
				}
			}
		}

		private void clearExternalArchivingFields(ExpenseModel expense)
		{
			string[] archivingModules = { "Aruba" };
			// A null Receipts collection ends up as an empty ID list, so nothing is cleared.
			var validReceipts = expense.Receipts?.Where((r) => archivingModules.Contains(r.Document.ExternalArchivingModule));
			var docIds = validReceipts?.Select((r) => r.Document.ID).ToList() ?? new List<string>();
			foreach (string item in docIds)
			{
				documentProvider.ClearExternalArchivingFields(item);
			}
		}

		private List<ExpenseModel> createSplittedExpenses(ExpenseModel sourceExpense)
		{
			Dictionary<ReceiptModel, byte[]> receiptsWithContent = new();

			// Receipt content is read once here and reused for every slice.
			if (sourceExpense.HasReceipts())
			{
				foreach (var rcpt in sourceExpense.Receipts)
				{
					// A receipt whose native file is missing is skipped, and its slices get no
					// copy of it.
					try
					{
						string path = receiptProviderService.NativePath(rcpt.Document, true);

						receiptsWithContent.Add(rcpt, imageService.LoadImage(path));
					}
					catch (FileNotFoundException) { }
				}
			}

			var createdExpenses = new List<ExpenseModel>();

			foreach (var slice in sourceExpense.ExpenseSplitSlices)
			{
				ExpenseCategoryModel sourceExpenseCategory = categoryProvider.GetCategory(sourceExpense.ExpenseCategoryID.GetValueOrDefault());
				ExpenseCategoryModel targetExpenseCategory = categoryProvider.GetCategory(slice.ExpenseCategoryID);
				CreateExpenseTemplate expenseTemplate = feedTemplateFromSourceExpense(sourceExpense, slice, sourceExpenseCategory, targetExpenseCategory);

				// CreateExpense is async; it runs on the thread pool and is waited on so the loop
				// stays sequential.
				Task<ExpenseModel> expenseTask = Task.Run(async () =>
				{
					return await this.CreateExpense(sourceExpense.AffectedUserID, sourceExpense.ExpenseReportID.Value, slice.ExpenseCategoryID, expenseTemplate);
				});

				expenseTask.Wait();
				ExpenseModel expense = expenseTask.Result;
				expense.AutoCreated = false;
				expense.IsForeignExpense = sourceExpense.IsForeignExpense;
				// On a re-split the source's own root is kept, so all split expenses point at the
				// first source expense.
				expense.CreatedFromExpenseID = sourceExpense.CreatedFromExpenseID ?? sourceExpense.ID;

				// When the source has no taxes and the target category does not auto-calculate
				// them, the new expense gets an empty tax list.
				if (sourceExpense.ExpenseTaxes?.Any() != true && !targetExpenseCategory.TaxAutoCalculationID.HasValue) {
					expense.ExpenseTaxes = new List<ExpenseTaxeModel>();
				}

				//Update expense axes values
				if (sourceExpense.ExpensesAxesValeurs != null)
				{
					foreach (var axeValeur in sourceExpense.ExpensesAxesValeurs)
					{
						//No need to update hidden axes
						var axeStatus = targetExpenseCategory.AxeStatus.FirstOrDefault(s => s.AxeID == axeValeur.AxeID);
						// Axes absent from the target category or hidden there are not copied.
						if (axeStatus == null || axeStatus.Status == "Hidden") continue;

						var expenseAxeValeur = expense.ExpensesAxesValeurs.FirstOrDefault(av => av.AxeID == axeValeur.AxeID);
						if (expenseAxeValeur == null)
						{
							expenseAxeValeur = new ExpensesAxesValeurModel { AxeID = axeValeur.AxeID };
							expense.ExpensesAxesValeurs.Add(expenseAxeValeur);
						}

						expenseAxeValeur.AxeValeurID = axeValeur.AxeValeurID;
						expenseAxeValeur.Value = axeValeur.Value;
					}
				}

				// Runs after the copy so child axes can be derived from copied parent values.
				ApplyChildrenAxesValues(targetExpenseCategory, expense);

				//Update expense receipts
				foreach (var rcpt in receiptsWithContent)
				{
					// Each slice gets a new document built from the same bytes, so split expenses
					// don't share document records.
					using var stream = new MemoryStream(rcpt.Value);
					var doc = documentManager.AddReceipt(stream, rcpt.Key.Document.Type, "", null, "", rcpt.Key.Document.Source, "", null, rcpt.Key.Document.IsAIGenerated ?? false);
					expense.Receipts.Add(new ReceiptModel() { Document = doc, Size = rcpt.Key.Size });
				}

				UpdateIncompleteState(expense, targetExpenseCategory, this.connectedUser);
				createdExpenses.AddRange(this.Save(expense));
			}

			//Handle source expense (when split expense is created for the first time)
			if (!sourceExpense.CreatedFromExpenseID.HasValue)
			{
				// Only on the first split: slices are cleared, the source becomes its own root and
				// loses its pending link, then it is saved.
				sourceExpense.ExpenseSplitSlices.Clear();
				sourceExpense.CreatedFromExpenseID = sourceExpense.ID;
				sourceExpense.ExpensePendingID = null;

				this.Save(sourceExpense);
			}

			return createdExpenses;
		}

		public void ApplyChildrenAxesValues(ExpenseCategoryModel targetCategory, ExpenseModel expense)
        {
			// Only axes with a parent axis are considered; visible ones get a value derived from
			// their parent.
			var childsAxes = targetCategory.AxeStatus.Where(ax => ax.Axe.ParentAxeID != null);

            foreach (var childAxeStatus in childsAxes.Where(ax => ax.Status != ParamStatus.Hidden))
            {
				applyChildAxeValue(expense, targetCategory, childAxeStatus);
			}
		}

		private void applyChildAxeValue(ExpenseModel expense, ExpenseCategoryModel targetCategory, AxeStatusInCategModel childAxeStatus)
        {
			var expAxe = expense.ExpensesAxesValeurs.FirstOrDefault(av => av.AxeID == childAxeStatus.AxeID);
			var expParentAxe = expense.ExpensesAxesValeurs.FirstOrDefault(av => av.AxeID == childAxeStatus.Axe.ParentAxeID);
			// Leaves an existing child value alone, and does nothing when the parent axis has no
			// value.
			if (expAxe?.AxeValeurID != null || expParentAxe == null || expParentAxe.AxeValeurID == null) return;

			List<AxeValeurModel> childAxeValues = axeProvider.GetAxeValeurs<AxeValeurModel>(childAxeStatus.AxeID, new AxeValeurQueryOptions() { ParentAxeValeurID = expParentAxe.AxeValeurID });

			// Fills only when the parent value allows exactly one child value; zero or two
			// candidates leave the child axis empty.
			if (childAxeValues.Count != 1) return;

			if (expAxe is null) expense.ExpensesAxesValeurs.Add(new ExpensesAxesValeurModel() { ExpenseID = expense.ID, AxeID = childAxeStatus.AxeID, AxeValeurID = childAxeValues[0].ID });
            else expAxe.AxeValeurID = childAxeValues[0].ID;

			// After a child is filled, its own Mandatory child axes are filled recursively, so a
			// chain of single-choice axes cascades.
			foreach (AxeStatusInCategModel axeStatus in targetCategory.AxeStatus.Where(axeStatus => axeStatus.Status == "Mandatory" && axeStatus.Axe.ParentAxeID == childAxeStatus.AxeID))
			{
				applyChildAxeValue(expense, targetCategory, axeStatus);
			}
		}
	}
}
