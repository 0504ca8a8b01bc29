/*
 * Prepares, saves and post-processes expenses. SaveBusinessLogicAsync fills in missing conversion
 * rates and rejects expenses dated too early. On mobile it also sets a VAT alert, and it reports
 * whether validation hit the maximum limit. saveInternal then normalises the expense, reads its
 * stored state before saving it, and recalculates rules for it and its children under both old and
 * new date and category. It returns the expense first, followed by every other expense it touched.
 * Split children follow the expense when its report changes, and they may be re-categorised to
 * match the new report type.
 */
using obsario.common.Helpers;
using obsario.Exceptions;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Model.Manager;
using obsario.Model.Provider;
using obsario.Provider;
using obsario.Services;
using obsario.Validation;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace obsario.Manager
{
	public partial class ExpenseManager : BaseManager, IExpenseManager, In2fManager
	{
		#region business logic

		/// <summary>
		/// Updates the expense in place. Returns true only when validation fails with
		/// EXPENSE_MAXIMUM_LIMIT_EXCEEDED; every other obsarioException, including the minimum-date
		/// one, reaches the caller.
		/// </summary>
		public async Task<bool> SaveBusinessLogicAsync(ExpenseModel expense)
		{
			// A rate of 1 means "not set yet": only such rates are looked up, and 1 is also the
			// value forced when the two currencies are the same.
			int defaultRate = 1;
			bool maximumLimitExceeded = false;
			if (!context.IsMobile)
			{
				// The lookup runs off mobile only, converting the expense currency into the user
				// currency at the expense date, or today when there is none. A non-positive result
				// leaves the rate at 1, and Devises.First throws if either currency ID is unknown.
				if (expense.UserDeviseID != expense.DeviseID && expense.UserDeviseConvRate == defaultRate)
				{
					decimal userRate = await rateService.GetAsync(() => getDbName(null), appManager.Devises.First((DeviseModel d) => d.ID == expense.DeviseID).Code, appManager.Devises.First((DeviseModel d) => d.ID == expense.UserDeviseID).Code, expense.ExpenseDate ?? DateTime.Today, expense.AffectedUserID);
					if (userRate > 0m)
					{
						expense.UserDeviseConvRate = userRate;
					}
				}
				// Same lookup for the company imputation currency.
				if (expense.ImputCompanyDeviseID != expense.DeviseID && expense.ImputCompanyDeviseConvRate == defaultRate)
				{
					decimal companyRate = await rateService.GetAsync(() => getDbName(null), appManager.Devises.First((DeviseModel d) => d.ID == expense.DeviseID).Code, appManager.Devises.First((DeviseModel d) => d.ID == expense.ImputCompanyDeviseID).Code, expense.ExpenseDate ?? DateTime.Today, expense.AffectedUserID);
					if (companyRate > 0m)
					{
						expense.ImputCompanyDeviseConvRate = companyRate;
					}
				}
			}
			// Runs on every platform after the lookups, so when the currencies are identical the
			// rate always ends at 1, even if a different rate was sent in.
			if (expense.DeviseID == expense.ImputCompanyDeviseID && expense.ImputCompanyDeviseConvRate != defaultRate)
			{
				expense.ImputCompanyDeviseConvRate = defaultRate;
			}
			if (expense.DeviseID == expense.UserDeviseID && expense.UserDeviseConvRate != defaultRate)
			{
				expense.UserDeviseConvRate = defaultRate;
			}
			// Expenses with no date skip this check. Dated ones before this fixed UTC instant are
			// rejected before any VAT or limit work is done.
			DateTime lastPossibleDate = new DateTime(2015, 1, 1, 0, 0, 0, DateTimeKind.Utc);
			if (expense.ExpenseDate.HasValue && expense.ExpenseDate < lastPossibleDate)
			{
				throw new obsarioException(obsarioErrorCode.EXPENSE_DATE_BEFORE_MINIMUM_LIMIT, "EXPENSE_DATE_MINIMUM_LIMIT");
			}
			// The VAT alert is computed only for the mobile platform. It is reset to false first,
			// so an alert from an earlier save does not survive.
			if (context.Platform == obsarioPlatform.mobile)
			{
				if (expense.ExpenseTaxes == null)
				{
					expense.ExpenseTaxes = new List<ExpenseTaxeModel>();
				}
				expense.AlertVat = false;
				ExpenseCategoryModel category = categoryManager.GetCategory(expense.ExpenseCategoryID.GetValueOrDefault());
				if (category != null)
				{
					// Only categories with recoverable tax, either fuel-specific or a non-zero
					// recover rate, are checked; for all others AlertVat stays false.
					if (category.TaxRecoverRateIsSpecFuel || (category.TaxRecoverRate.HasValue && category.TaxRecoverRate != 0m))
					{
						// A tax line raises the alert when its amount is positive and its rate
						// equals no rate, in any of the category's tax types, that applies on or
						// before the expense date. With no expense date no rate matches. The first
						// such line stops the loop.
						foreach (ExpenseTaxeModel taxe in expense.ExpenseTaxes)
						{
							if (taxe.Amount <= 0m || category.TaxTypes.Any((TaxTypeModel tt) => tt.Rates.Where((TaxRateModel r) => r != null).OrderByDescending((TaxRateModel r) => r.AppliesFrom).Any((TaxRateModel r) => r.AppliesFrom <= expense.ExpenseDate && r.Rate == taxe.Rate)))
							{
								continue;
							}
							expense.AlertVat = true;
							break;
						}
						var amountTTC = expense.AmountTTC;
						// The amount consistency check runs only when the total is positive and no
						// rate alert was raised.
						if (amountTTC > 0m && !expense.AlertVat.GetValueOrDefault())
						{
							// Hotel tax and tip arrive as text. Both '.' and ',' become the
							// current culture's decimal separator before parsing, so "12.50" and
							// "12,50" read alike; null or unparsable text counts as 0.
							if (!decimal.TryParse(expense.HotelTaxAmount?.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)?.Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator), out var hotelTax))
							{
								hotelTax = 0m;
							}
							if (!decimal.TryParse(expense.TipAmount?.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)?.Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator), out var tip))
							{
								tip = 0m;
							}
							// Extras are removed one at a time, each result clamped at zero.
							// Example: TTC 120, hotel tax 5, tip 15 gives 100.
							decimal amountWithoutExtras = (expense.AmountTTC.Value - hotelTax > 0m) ? expense.AmountTTC.Value - hotelTax : 0m;
							amountWithoutExtras = (amountWithoutExtras - tip > 0m) ? amountWithoutExtras - tip : 0m;
							decimal totTtc = 0m;
							bool singleTaxMatches = false;
							// Fast path: a single tax line whose amount equals the tax implied by
							// the net amount, computed as net * rate / (1 + rate) and passed
							// through DecimalHelper.Fix with 2 decimals. With net 100 and rate 0.2
							// this is 100 * 0.2 / 1.2.
							if (expense.ExpenseTaxes.Count == 1 && expense.ExpenseTaxes[0].Rate > 0m && expense.ExpenseTaxes[0].Amount > 0m && Math.Abs(DecimalHelper.Fix(amountWithoutExtras * expense.ExpenseTaxes[0].Rate / (1m + expense.ExpenseTaxes[0].Rate), 2) - expense.ExpenseTaxes[0].Amount) == 0m)
							{
								singleTaxMatches = true;
							}
							if (!singleTaxMatches)
							{
								// Otherwise the gross is rebuilt from each positive tax line as
								// amount * (1 + rate) / rate, and the allowed gap grows by round /
								// rate + round per line. Example: amount 20 at rate 0.2 gives 120,
								// and with a VatDecimalRound of 0.01 the tolerance is 0.06.
								decimal deltaTolere = 0m;
								DeviseModel currency = appManager.GetDevise(expense.DeviseID, false);
								expense.ExpenseTaxes.ForEach(delegate(ExpenseTaxeModel taxe)
								{
									if (taxe.Rate > 0m && taxe.Amount > 0m)
									{
										decimal vatDecimalRound = currency.VatDecimalRound;
										deltaTolere += vatDecimalRound / taxe.Rate + vatDecimalRound;
										decimal taxeTtc = taxe.Amount * (1m + taxe.Rate) / taxe.Rate;
										totTtc += taxeTtc;
									}
								});
								decimal delta = Math.Abs(amountWithoutExtras - totTtc);
								// The alert is raised when the rebuilt gross differs from the
								// net-of-extras amount by more than the accumulated tolerance, but
								// only if at least one tax line contributed a gross.
								if ((amountWithoutExtras > totTtc && delta > deltaTolere) || (amountWithoutExtras < totTtc && delta > deltaTolere))
								{
									if (totTtc > 0m)
									{
										expense.AlertVat = true;
									}
								}
							}
						}
					}
				}
			}
			// Only the maximum-limit error is caught; it is reported through the return value so
			// the caller can still save, while any other validation error propagates.
			try
			{
				businessLogic.Validate(expense, false);
			}
			catch (obsarioException ex) when (ex.ErrorCode == obsarioErrorCode.EXPENSE_MAXIMUM_LIMIT_EXCEEDED)
			{
				maximumLimitExceeded = true;
			}
			return maximumLimitExceeded;
		}

		#endregion

		/// <summary>
		/// Returns null when the expense has no linked card transaction.
		/// </summary>
		public async Task<CardTransactionPaymentDetail> GetLinkedCardTransactionPaymentDetailAsync(long expenseId)
		{
			int? linkedTransactionId = expenseProvider.GetLinkedTransactionId(expenseId);
			if (linkedTransactionId.HasValue)
			{
				return await cardTransactionManager.GetCardTransactionPaymentDetailAsync(linkedTransactionId.Value);
			}
			return null;
		}

		/// <summary>
		/// Returns an empty list, never null, when no expenses are linked to the transaction.
		/// </summary>
		public async Task<List<ExpenseDisplayModel>> GetLinkedExpensesFromTransactionAsync(int transactionId)
		{
			List<ExpenseDisplayModel> list = new List<ExpenseDisplayModel>();
			List<ExpenseModel> linkedExpenses = await expenseProvider.GetLinkedExpensesAsync(transactionId);
			if (linkedExpenses.Any())
			{
				list = linkedExpenses.Select((ExpenseModel e) => MapExpenseModel(e)).ToList();
			}
			return list;
		}

		/// <summary>
		/// The out parameters give the stored version of the expense (null for a new one) and the
		/// user loaded from AffectedUserID. The expense is always saved, and the returned list
		/// always starts with it.
		/// </summary>
		private List<ExpenseModel> saveInternal(ExpenseModel expense, bool moveToSyncReport, out ExpenseModel oldExpense, out UserModel affectedUser)
		{
			List<ExpenseModel> result = new List<ExpenseModel>();
			ExpenseCategoryModel expenseCategoryModel = null;
			// Redirecting to the sync error report happens before the reference is allocated, so a
			// new expense is numbered within that report.
			if (moveToSyncReport)
			{
				ExpenseReportModel syncErrorReport = reportManager.GetSyncErrorReport();
				expense.ExpenseReportID = syncErrorReport.ID;
			}
			// Unless the ceiling was raised, the effective reimbursable amount falls back to the
			// calculated one.
			if (!expense.PlafondIsRaised)
			{
				expense.AmountReimbursableEffective = expense.AmountReimbursableCalculated;
			}
			// New expenses (ID 0) need an ExpenseReportID; .Value throws when it is null.
			if (expense.ID == 0L)
			{
				expense.Reference = reportManager.GetNextReference(expense.ExpenseReportID.Value);
			}
			affectedUser = userManager.GetUser(expense.AffectedUserID, true);
			if (expense.ExpenseType == "Road")
			{
				// The home-work distance is subtracted once for each leg that starts or ends at
				// home, then clamped at 0. Example: 50 km with both flags and a home distance of
				// 20 gives 10; with 30 it gives -10, clamped to 0.
				decimal? mileageDistance = expense.MileageDistance;
				if (mileageDistance.HasValue)
				{
					if (expense.MileageIsStartedFromHome == true)
					{
						mileageDistance = mileageDistance - affectedUser.HomeWorkDistance;
					}
					if (expense.MileageIsReturnedToHome == true)
					{
						mileageDistance = mileageDistance - affectedUser.HomeWorkDistance;
					}
					if (mileageDistance.GetValueOrDefault() < default(decimal) && mileageDistance.HasValue)
					{
						mileageDistance = default(decimal);
					}
					expense.MileageDistanceDeducted = mileageDistance;
				}
				else
				{
					expense.MileageDistanceDeducted = null;
				}
			}
			// Comma-separated guests are trimmed, deduplicated and rejoined with ", ", so "a, b,,a
			// " becomes "a, b".
			if (!string.IsNullOrEmpty(expense.MealExternalGuests))
			{
				string[] externalGuests = expense.MealExternalGuests.Split(new string[1] { "," }, StringSplitOptions.RemoveEmptyEntries);
				string mealExternalGuests = string.Join(", ", externalGuests.Select((string a) => a.Trim()).Distinct());
				expense.MealExternalGuests = mealExternalGuests;
			}
			if (!string.IsNullOrEmpty(expense.MealInternalGuests))
			{
				string[] internalGuests = expense.MealInternalGuests.Split(new string[1] { "," }, StringSplitOptions.RemoveEmptyEntries);
				string mealInternalGuests = string.Join(", ", internalGuests.Select((string a) => a.Trim()).Distinct());
				expense.MealInternalGuests = mealInternalGuests;
			}
			// The stored version must be read before expenseProvider.Save below, because it drives
			// the change detection and rule recalculation later on.
			if (expense.ID != 0L)
			{
				oldExpense = GetExpense(expense.ID);
			}
			else
			{
				oldExpense = null;
			}
			// categs caches categories on the manager; a category that is missing is fetched once
			// and then reused.
			if (!categs.Any((ExpenseCategoryModel c) => c.ID == expense.ExpenseCategoryID))
			{
				categs.Add(categoryProvider.GetCategory(expense.ExpenseCategoryID.Value));
			}
			expenseCategoryModel = categs.FirstOrDefault((ExpenseCategoryModel c) => c.ID == expense.ExpenseCategoryID);
			// Detail-category expenses leave the report: the report ID moves to
			// DetailExpenseReportID and the reference allocated above is cleared.
			if (expenseCategoryModel?.Type == "Detail" && expense.ExpenseReportID.HasValue)
			{
				expense.DetailExpenseReportID = expense.ExpenseReportID;
				expense.ExpenseReportID = null;
				expense.Reference = string.Empty;
			}
			if (expenseCategoryModel != null)
			{
				// Clears vehicle links that do not fit the category. Km keeps only the mileage
				// vehicle, Fuel only the fuel vehicle, and other types only the axe vehicle.
				// Diaria inside a report clears nothing and becomes non-reimbursable only while
				// the report step awaits submission.
				switch (expenseCategoryModel.Type)
				{
				case "Km":
					expense.AxeVehiculeID = null;
					expense.FuelVehiculeID = null;
					break;
				case "Fuel":
					expense.AxeVehiculeID = null;
					expense.MileageVehiculeID = null;
					break;
				default:
				{
					if (expenseCategoryModel.Type == "Diaria" && expense.ExpenseReportID.HasValue)
					{
						ExpenseReportValidationStepModel currentReportStep = reportManager.GetCurrentReportStep(expense.ExpenseReportID.Value);
						if (currentReportStep == null || currentReportStep.Status.Code != StatusCode.AwaitingSubmission)
						{
							break;
						}
						expense.IsReimbursable = false;
						break;
					}
					expense.FuelVehiculeID = null;
					expense.MileageVehiculeID = null;
					break;
				}
				}
			}
			// A null date is not replaced here; only an unset default date falls back to the
			// creation date.
			if (expense.ExpenseDate == default(DateTime))
			{
				expense.ExpenseDate = expense.CreationDate;
			}
			// When an existing, non-deleted expense changes report, archiving fields are cleared
			// (except on mobile) and its split children are moved and saved; they are added to the
			// result before the parent is saved.
			if (oldExpense != null && oldExpense.ExpenseReportID != expense.ExpenseReportID && !expense.Deleted.HasValue)
			{
				if (!context.IsMobile)
				{
					clearExternalArchivingFields(expense);
				}
				switchExpenseSplitChildren(expense, result);
			}
			expenseProvider.Save(expense);
			// The fuel consumption update runs after the save, so it works with the persisted
			// values.
			if (expenseCategoryModel?.Type == "Fuel" && !context.IsMobile)
			{
				expenseProvider.UpdateNextAverageFuelConsumption(expense);
			}
			// Rules are recalculated for the expense and each of its children. Only the item whose
			// ID matches oldExpense has a previous version, so children never trigger the
			// old-value recalculation.
			List<ExpenseModel> expensesToProcess = new List<ExpenseModel> { expense };
			if (expense.Childs != null)
			{
				expensesToProcess.AddRange(expense.Childs);
			}
			foreach (ExpenseModel exp in expensesToProcess)
			{
				ExpenseModel previousExpense = null;
				if (oldExpense != null && exp.ID == oldExpense.ID)
				{
					previousExpense = oldExpense;
				}
				bool dateChanged = previousExpense != null && exp.ExpenseDate != previousExpense.ExpenseDate;
				bool categoryChanged = previousExpense != null && exp.ExpenseCategoryID != previousExpense.ExpenseCategoryID;
				List<ExpenseModel> impactedExpenses = new List<ExpenseModel>();
				// When the date or category changed, rules also run against the old date and/or
				// old category, so that expenses affected under the previous values are
				// recalculated too.
				if (dateChanged)
				{
					if (categoryChanged)
					{
						impactedExpenses.AddRange(CalculateRules(new CalculateRuleOptions
						{
							CompanyID = affectedUser.CompanyID.Value,
							Expense = exp,
							ControlDate = previousExpense.ExpenseDate,
							ControlCategory = previousExpense.ExpenseCategoryID
						}));
					}
					else
					{
						impactedExpenses.AddRange(CalculateRules(new CalculateRuleOptions
						{
							CompanyID = affectedUser.CompanyID.Value,
							Expense = exp,
							ControlDate = previousExpense.ExpenseDate,
							ControlCategory = exp.ExpenseCategoryID
						}));
					}
				}
				else if (categoryChanged)
				{
					impactedExpenses.AddRange(CalculateRules(new CalculateRuleOptions
					{
						CompanyID = affectedUser.CompanyID.Value,
						Expense = exp,
						ControlDate = exp.ExpenseDate,
						ControlCategory = previousExpense.ExpenseCategoryID
					}));
				}
				result.AddRange(CalculateRules(new CalculateRuleOptions
				{
					CompanyID = affectedUser.CompanyID.Value,
					Expense = exp,
					ControlDate = exp.ExpenseDate,
					ControlCategory = exp.ExpenseCategoryID
				}));
				// Impacted expenses are merged without duplicates, and the processed expense is
				// added if no entry in the result already has its ID.
				impactedExpenses.ForEach(delegate(ExpenseModel id)
				{
					if (!result.Contains(id))
					{
						result.Add(id);
					}
				});
				if (result.All((ExpenseModel e) => e.ID != exp.ID))
				{
					result.Add(exp);
				}
			}
			// Moves the saved expense to the front, removing its earlier occurrence so it appears
			// only once at the head.
			result.Remove(expense);
			result.Insert(0, expense);
			// Once the expense is saved, the pending entry it came from is deleted.
			if (expense.ExpensePendingID.HasValue)
			{
				expensePendingProvider.Delete((long)expense.ExpensePendingID.GetValueOrDefault());
			}
			// Newly created split expenses are appended after all the recalculated ones.
			if (expense.HasToBeSplitted())
			{
				result.AddRange(createSplittedExpenses(expense));
			}
			return result;
		}

		/// <summary>
		/// Split children are numbered on from the parent's reference index: a parent at index n
		/// gives children #n+1, #n+2 and so on. Children that cannot be moved are neither saved nor
		/// returned, but they still use up an index.
		/// </summary>
		private void switchExpenseSplitChildren(ExpenseModel expense, List<ExpenseModel> result)
		{
			List<long> splitExpenses = expenseProvider.GetSplitExpenses(expense.ID);
			if (!splitExpenses.Any())
			{
				return;
			}
			int index = _GetIndexForExpense(expense.Reference);
			UserModel user = userProvider.GetUser(expense.AffectedUserID, false);
			foreach (long splitExpenseId in splitExpenses)
			{
				index++;
				ExpenseModel movedExpense = moveSplitExpenseToTargetedReport(expense, splitExpenseId, user, index);
				if (movedExpense != null)
				{
					expenseProvider.Save(movedExpense);
					result.Add(movedExpense);
				}
			}
		}

		/// <summary>
		/// Returns null, after tracing an error, when the report, the company or the split expense
		/// is missing. Otherwise the child takes the parent's report, its company rate and the
		/// given reference. It also takes the parent's report type and a matching category, and
		/// changeCategory runs synchronously only when that category actually differs. The caller
		/// saves the result.
		/// </summary>
		private ExpenseModel moveSplitExpenseToTargetedReport(ExpenseModel expense, long splitExpenseId, UserModel user, int index)
		{
			int? expenseReportID = expense.ExpenseReportID;
			if (!expenseReportID.HasValue)
			{
				traceService.Error($"{"moveSplitExpenseToTargetedReport"}: ExpenseReportId not found for expense {expense.ID}");
				return null;
			}
			if (!user.CompanyID.HasValue)
			{
				traceService.Error($"{"moveSplitExpenseToTargetedReport"}: CompanyId not found for user {user.ID}");
				return null;
			}
			ExpenseModel splitExpense = GetExpense(splitExpenseId);
			if (splitExpense == null)
			{
				traceService.Error($"{"moveSplitExpenseToTargetedReport"}: Split expense not found with id {splitExpenseId}");
				return null;
			}
			splitExpense.ExpenseCategoryModel = categoryProvider.GetCategory(splitExpense.ExpenseCategoryID.Value);
			splitExpense.Reference = $"#{index}";
			splitExpense.ExpenseReportID = expenseReportID;
			splitExpense.ImputCompanyDeviseConvRate = expense.ImputCompanyDeviseConvRate;
			if (splitExpense.ExpenseReportTypeID == expense.ExpenseReportTypeID)
			{
				return splitExpense;
			}
			splitExpense.ExpenseReportTypeID = expense.ExpenseReportTypeID;
			ExpenseCategoryModel newCategory = findMatchingCategory(splitExpense);
			if (newCategory == null)
			{
				traceService.Error("findMatchingCategory: No active category found");
				return null;
			}
			if (newCategory.ID == splitExpense.ExpenseCategoryID)
			{
				return splitExpense;
			}
			splitExpense.ExpenseCategoryID = newCategory.ID;
			ExpenseReportModel report = reportProvider.Get(expenseReportID.Value);
			Task.Run(() => changeCategory(splitExpense, newCategory, report, user)).Wait();
			return splitExpense;
		}

		/// <summary>
		/// Derives the expense type from the category type. Km gives Road, with either the fixed IK
		/// rate and no vehicle, or the user's default vehicle, whose personal flag decides
		/// reimbursability. Inter gives Time in hours, PerDiem stays PerDiem, and anything else
		/// becomes Expense.
		/// </summary>
		private void fixExpenseType(ExpenseModel expense, ExpenseCategoryModel category, UserModel user)
		{
			if (category.Type == "Km")
			{
				expense.ExpenseType = "Road";
				if (category.FixIK)
				{
					expense.MileageVehiculeID = null;
					expense.MileageRateImputed = category.FixIKAmount;
					return;
				}
				string defaultVehicleId = user.GetParameter(UserParameters.DefaultVehicleID);
				VehiculeModel vehiculeModel = null;
				if (!string.IsNullOrEmpty(defaultVehicleId))
				{
					vehiculeModel = vehicleProvider.GetVehicle(defaultVehicleId);
					if (vehiculeModel != null)
					{
						expense.MileageVehiculeID = vehiculeModel.ID;
						expense.IsReimbursable = vehiculeModel.IsVehiculePerso;
					}
				}
			}
			else if (category.Type == "Inter")
			{
				expense.ExpenseType = "Time";
				expense.TimePeriod = "HOURS";
			}
			else if (category.Type == "PerDiem")
			{
				expense.ExpenseType = "PerDiem";
			}
			else
			{
				expense.ExpenseType = "Expense";
			}
		}
	}
}
