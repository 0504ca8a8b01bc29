/*
 * Calculates mileage expense amounts, loads report expenses, and prepares report data for PDF
 * output. A mileage amount comes from a net distance, either multiplied by a per-vehicle rate or
 * walked through a tiered kilometre scale that starts from the distance already driven this year.
 * PDF report building takes the provider's rows and adds parsed hotel-tax and tip amounts, an
 * HT/tax split, user- and company-currency amounts, rebillable mileage prices and display lines.
 * Automatic creation counts a report's existing expenses per category and creates and saves new
 * ones until each category's configured count is reached. Most other public methods pass straight
 * through to expenseProvider.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using obsario.common.Helpers;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Provider;
using obsario.Services;
using obsario.SharedConfiguration;

namespace obsario.Manager
{
	public partial class ExpenseManager : BaseManager, IExpenseManager, In2fManager
	{
		/// <summary>
		/// Sets expense.AmountTTC, and sometimes MileageRateImputed, from the distance; it does
		/// nothing without a vehicle and a date. Example: 50 km with both home legs ticked and
		/// HomeWorkDistance 15 gives 50 - 15 - 15 = 20 km; with 25 km the result of -5 is clamped
		/// to 0.
		/// </summary>
		private void updateMileage(ExpenseModel expense, UserModel user)
		{
			if (!expense.MileageVehiculeID.HasValue || !expense.ExpenseDate.HasValue)
			{
				return;
			}

			decimal? distance = expense.MileageDistance;

			// Each home leg subtracts the home-work distance once; a null HomeWorkDistance makes
			// distance null, which later sets AmountTTC to null.
			if (expense.MileageIsStartedFromHome.GetValueOrDefault())
			{
				distance = distance - user.HomeWorkDistance;
			}

			if (expense.MileageIsReturnedToHome.GetValueOrDefault())
			{
				distance = distance - user.HomeWorkDistance;
			}

			// A null distance compares false here, so it skips the clamp and reaches the null
			// branch below.
			if (distance < (decimal)0)
			{
				distance = (decimal)0;
			}

			if (!distance.HasValue)
			{
				expense.AmountTTC = null;
			}
			else
			{
				distance = DecimalHelper.Fix(distance, 1);
			}

			VehiculeModel vehicle = vehicleProvider.GetVehicle(expense.MileageVehiculeID.Value);

			// A vehicle linked to a scale is priced by the tiers; otherwise the vehicle's or
			// expense's per-km rate is used.
			if (vehicle.VehiculeBaremKmID.HasValue)
			{
				if (distance.HasValue)
				{
					// The scale sets the amount on its own, so any per-km rate is cleared.
					expense.MileageRateImputed = null;

					List<VehiculeBaremKmValuesModel> barem = appManager.GetBarem(vehicle.VehiculeBaremKmID.Value);

					int? searchFuelID = null;
					// Scale rows for the vehicle's own fuel are used when any apply on the expense
					// date; otherwise searchFuelID stays null and only rows whose fuel ID equals
					// null are picked.
					if (barem.Any(b => b.VehiculeTypeID == vehicle.VehiculeTypeID
						&& b.NbCvFrom <= vehicle.NbChevaux
						&& b.NbCvUntil >= vehicle.NbChevaux
						&& b.AppliesFrom <= expense.ExpenseDate
						&& (!b.AppliesUntil.HasValue || b.AppliesUntil >= expense.ExpenseDate)
						&& b.VehiculeFuelID == vehicle.VehiculeFuelID))
					{
						searchFuelID = vehicle.VehiculeFuelID;
					}

					// Rows are sorted by Kmstart so the loop below can move upward one tier at a
					// time.
					List<VehiculeBaremKmValuesModel> steps = barem
						.Where(b => b.VehiculeTypeID == vehicle.VehiculeTypeID
							&& b.NbCvFrom <= vehicle.NbChevaux
							&& b.NbCvUntil >= vehicle.NbChevaux
							&& b.AppliesFrom <= expense.ExpenseDate
							&& (!b.AppliesUntil.HasValue || b.AppliesUntil >= expense.ExpenseDate)
							&& b.VehiculeFuelID == searchFuelID)
						.OrderBy(b => b.Kmstart)
						.ToList();

					if (steps.Any())
					{
						// Km already recorded for this vehicle, date and user; a saved expense
						// passes its own ID and a new one passes null.
						decimal previousDistance = GetDistanceDone(
							expense.MileageVehiculeID.Value,
							expense.ExpenseDate.Value,
							expense.AffectedUserID,
							expense.ID != 0 ? expense.ID : (long?)null).GetValueOrDefault();

						// The vehicle's initial km count is added only when its initial period is
						// the expense's year.
						if (vehicle.VehiculePersoPeriodeInit == expense.ExpenseDate.Value.Year)
						{
							previousDistance += vehicle.VehiculePersoNbKmInit.GetValueOrDefault();
						}

						previousDistance = DecimalHelper.Fix(previousDistance, 1);

						// This finds the step that holds the km already driven this year. If no
						// step covers that value, the next step above it is used; beyond the last
						// step nothing more is counted.
						int index = steps.FindIndex(ba => ba.Kmstart <= previousDistance && ba.KmEnd >= previousDistance);
						if (index < 0)
							index = steps.FindIndex(ba => ba.Kmstart > previousDistance);
						decimal amount = 0m;
						decimal? remaining = distance;

						// Example: tiers 0–5000 at 0.5 and 5000–20000 at 0.3, 4900 km already
						// driven, 200 km new. Tier 0 gives 5000 - 4900 = 100 km, which is 50. Tier
						// 1 starts at 5000 and gives 5100 - 5000 = 100 km, which is 30. Remaining
						// is now 0, so the amount is 80.
						while (remaining > 0m && index >= 0 && index < steps.Count)
						{
							VehiculeBaremKmValuesModel step = steps[index];
							decimal start = Math.Max(step.Kmstart, previousDistance);
							decimal stepDistance = DecimalHelper.Fix(Math.Min(step.KmEnd, previousDistance + distance.GetValueOrDefault()) - start, 1);
							amount += step.Amount * stepDistance;
							index++;
							remaining = remaining - stepDistance;
						}

						// Requires ImputCompanyDeviseConvRate to be set. The total is divided by
						// it and rounded to 2 decimals, so 80 at rate 1 stays 80.
						expense.AmountTTC = DecimalHelper.Fix(amount / expense.ImputCompanyDeviseConvRate.Value, 2);
						return;
					}

					// No scale row matched the vehicle and date, so the amount is zero.
					expense.AmountTTC = 0m;
					return;
				}
			}
			else
			{
				// A vehicle rate overrides the expense's rate; otherwise the expense keeps the
				// rate it already held. Example: 0.40 × 20 km gives 8.00.
				decimal? IndemniteKm = vehicle.IndemniteKm;
				if (IndemniteKm.HasValue)
				{
					expense.MileageRateImputed = vehicle.IndemniteKm;
				}

				decimal? MileageRateImputed = expense.MileageRateImputed;
				if (MileageRateImputed.HasValue && distance.HasValue)
				{
					expense.AmountTTC = Math.Round(MileageRateImputed.Value * distance.Value, 2, MidpointRounding.AwayFromZero);
				}
			}
		}

		public List<ExpenseLight> GetMissionOrderPreApprovedExpenses(MissionOrderPreApprovedExpensesQueryOptions options)
		{
			return expenseProvider.GetMissionOrderPreApprovedExpenses(options);
		}

		public List<ExpenseMissionOrderModel> GetMissionOrderExpenses(int missionOrderReportID)
		{
			return expenseProvider.GetMissionOrderExpenses(missionOrderReportID);
		}

		public int? LastMissionOrderUsed(int reportID)
		{
			return expenseProvider.LastMissionOrderUsed(reportID);
		}

		public ExpenseMissionOrderAnalyticsModel GetMissionOrderExpenseAnalytics(long expenseID)
		{
			return expenseProvider.GetMissionOrderExpenseAnalytics(expenseID);
		}

		/// <summary>
		/// Loads the report's detailed expenses and replaces each axis value that has an ID with
		/// "code - translated label", calling axeProvider once per value.
		/// </summary>
		public List<ExpenseModel> GetReportDetails(int reportId)
		{
			List<ExpenseModel> expenses = expenseProvider.GetExpenses(new ExpenseQueryOptions
			{
				ReportID = reportId,
				Details = true,
				LoadAxeValues = true,
				LoadValidationMessage = true
			});

			foreach (var exp in expenses)
			{
				foreach (var value in exp.ExpensesAxesValeurs)
				{
					if (value != null)
					{
						if (value.AxeValeurID.HasValue)
						{
							AxeValeurModel axe = axeProvider.GetAxeValeur<AxeValeurModel>(value.AxeValeurID.Value);
							value.Value = axe.Code + " - " + appManager.Translate(axe.TradCode);
						}
					}
				}
			}

			return expenses;
		}

		/// <summary>
		/// Runs the query with Details true and then false and joins the results, so both kinds of
		/// auto-created expenses are returned.
		/// </summary>
		public List<ExpenseModel> GetReportAutoCreatedExpenses(int reportId)
		{
			List<ExpenseModel> expenses = expenseProvider.GetExpenses(new ExpenseQueryOptions
			{
				ReportID = reportId,
				Details = true,
				AutomaticallyCreated = true
			});

			expenses.AddRange(expenseProvider.GetExpenses(new ExpenseQueryOptions
			{
				ReportID = reportId,
				Details = false,
				AutomaticallyCreated = true
			}));

			return expenses;
		}

		// Get all expenses details for reports selected.
		public List<ReportPdFModel> GetPDFReports(ReportPdfQueryOptions options)
		{
			List<ReportPdFModel> reports = expenseProvider.GetPDFReports(options);

			// Fixed to true, so Line1 starts with the reference and Line2 stays separate;
			// options.IsRebillableExport goes only to getLine2.
			bool isRebillableExport = true;

			foreach (ReportPdFModel report in reports)
			{
				if (report.MasterType == "MissionOrders")
				{
					report.ElementName = connectedUser.MissionOrderSingularNameTradCode;
				}
				else
				{
					report.ElementName = "EXPENSE_REPORT";
				}

				foreach (ExpensePdfModel expense in report.Expenses)
				{
					ExpenseModel exp = expense.Expense;

					// cast hotelTaxAmount
					if (!string.IsNullOrEmpty(exp.HotelTaxAmount) == true)
					{
						try
						{
							decimal hotelTax;
							// Both '.' and ',' become the current culture's decimal separator, so
							// "12.50" and "12,50" parse alike. A value such as "1,234.50" ends up
							// with two separators, TryParse fails and the amount stays unset.
							if (decimal.TryParse(exp.HotelTaxAmount.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator), out hotelTax))
							{
								expense.HotelTaxAmount = hotelTax;
							}
						}
						catch
						{ }
					}

					// cast tipAmount
					if (!string.IsNullOrEmpty(exp.TipAmount) == true)
					{
						try
						{
							decimal tax;
							if (decimal.TryParse(exp.TipAmount.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator), out tax))
							{
								expense.TipAmount = tax;
							}
						}
						catch
						{ }
					}

					expense.Taxes = new List<ExpenseTaxeModel>();
					// Taxes are deduplicated by Rate; Distinct keeps the first entry for each
					// rate.
					expense.Taxes.AddRange(exp.ExpenseTaxes.Distinct(new GenericCompare<ExpenseTaxeModel>(a => a.Rate)));

					// With a single rate, that tax's TTC is the total less hotel tax and tip: 120
					// - 5 - 10 = 105.
					if (expense.Taxes != null && expense.Taxes.Count == 1)
					{
						var tax = expense.Taxes[0];
						tax.AmountTTC = exp.AmountTTC - (expense.HotelTaxAmount ?? 0) - (expense.TipAmount ?? 0);
					}

					expense.AmountTaxe = expense.Taxes.Sum(t => t.Amount);
					// HT is TTC less hotel tax, tip and summed tax: 120 - 5 - 10 - 17.5 = 87.5.
					expense.AmountHT = exp.AmountTTC - (expense.HotelTaxAmount ?? 0) - (expense.TipAmount ?? 0) - expense.AmountTaxe;
					expense.AmountReimbursed = exp.AmountReimbursableEffective;
					expense.AmountReimbursedCalculated = exp.AmountReimbursableCalculated;

					// A missing conversion rate counts as 0, which makes the converted amount 0.
					// Example: 87.5 × 1.1 = 96.25, rounded away from zero.
					expense.UserAmount = Math.Round((exp.AmountTTC ?? 0) * (exp.UserDeviseConvRate ?? 0), 2, MidpointRounding.AwayFromZero);
					expense.UserAmountHT = Math.Round((expense.AmountHT ?? 0) * (exp.UserDeviseConvRate ?? 0), 2, MidpointRounding.AwayFromZero);
					expense.UserAmountTaxe = Math.Round((expense.AmountTaxe ?? 0) * (exp.UserDeviseConvRate ?? 0), 2, MidpointRounding.AwayFromZero);
					expense.UserHotelTaxAmount = Math.Round((expense.HotelTaxAmount ?? 0) * (exp.UserDeviseConvRate ?? 0), 2, MidpointRounding.AwayFromZero);
					expense.UserTipAmount = Math.Round((expense.TipAmount ?? 0) * (exp.UserDeviseConvRate ?? 0), 2, MidpointRounding.AwayFromZero);

					expense.CompanyAmount = Math.Round((exp.AmountTTC ?? 0) * (exp.ImputCompanyDeviseConvRate ?? 0), 2, MidpointRounding.AwayFromZero);
					expense.CompanyAmountHT = Math.Round((expense.AmountHT ?? 0) * (exp.ImputCompanyDeviseConvRate ?? 0), 2, MidpointRounding.AwayFromZero);
					expense.CompanyAmountTaxe = Math.Round((expense.AmountTaxe ?? 0) * (exp.ImputCompanyDeviseConvRate ?? 0), 2, MidpointRounding.AwayFromZero);

					expense.UserConvertionRate = exp.UserDeviseConvRate ?? 0;
					expense.CompanyConvertionRate = exp.ImputCompanyDeviseConvRate ?? 0;

					if (expense.CategoryType == "Km")
					{
						var company = this.getCompany(report.CompanyID ?? 0);

						// A missing company or method falls back to
						// SameThanEmployeeReimbursedRate.
						expense.CompanyMileageRebillablePriceMethod = company?.MileageRebillablePriceMethod ?? "SameThanEmployeeReimbursedRate";
						expense.CompanyMileageRebillableDefaultPrice = company?.MileageRebillableDefaultPrice;

						if (expense.CompanyMileageRebillablePriceMethod == "SameThanEmployeeReimbursedRate")
						{
							if (exp.MileageVehiculeID.HasValue)
							{
								expense.MileageIsVehiculePro = this.isVehiclePro(exp.MileageVehiculeID.Value);

								// With this method a price is set only for a pro vehicle whose
								// amount is zero, as default price × distance; otherwise it stays
								// unset.
								if (expense.MileageIsVehiculePro == true && exp.AmountTTC.GetValueOrDefault() == decimal.Zero)
								{
									expense.MileageRebillablePrice = (expense.CompanyMileageRebillableDefaultPrice ?? 0m) * exp.MileageDistance;
								}
							}
						}
						else if (expense.CompanyMileageRebillablePriceMethod == "FixedRatePerCompany")
						{
							expense.MileageRebillablePrice = (expense.CompanyMileageRebillableDefaultPrice ?? 0m) * exp.MileageDistance;
						}
						else if (expense.CompanyMileageRebillablePriceMethod == "RatePerClient")
						{
							var client = this.axeProvider.GetClientByExpense(exp.ID);
							// Uses the client's price first, then the company default, then 0.
							expense.MileageRebillablePrice = (client?.MileageRebillablePrice ?? expense.CompanyMileageRebillableDefaultPrice ?? 0m) * exp.MileageDistance;
						}
					}

					expense.Line1 = isRebillableExport ? exp.Reference : "→ ";

					if (expense.CategoryTradCode != null)
					{
						expense.Line1 += (isRebillableExport ? " - " : string.Empty) + translationProvider.GetUserTranslation(expense.CategoryTradCode, options.Culture, report.AccountID);
					}

					if (!string.IsNullOrEmpty(exp.Description) & isRebillableExport)
					{
						expense.Line1 += " - " + exp.Description;
					}

					if (expense.CategoryType == "Detail")
					{
						// Detail expenses show only their description as Line1.
						expense.Line1 = exp.Description;
					}

					expense.Line2 = this.getLine2(exp, expense.CategoryType, options.Culture, expense.MileageRebillablePrice, options.IsRebillableExport);

					// Without a rebillable layout, Line2 is folded into Line1 and cleared.
					if (!isRebillableExport && !string.IsNullOrEmpty(expense.Line2))
					{
						expense.Line1 += " - " + expense.Line2;
						expense.Line2 = string.Empty;
					}
				}
			}

			return reports;
		}

		public List<ReportPdFModel> GetPDFReports(List<int> reportIDs, bool isRebillableExport, string culture)
		{
			// Each report ID becomes a query with a null expense list.
			return this.GetPDFReports(new ReportPdfQueryOptions
			{
				Culture = culture,
				IsRebillableExport = isRebillableExport,
				Reports = reportIDs.Select(id => new ReportPdfQuery(id, (List<long>)null)).ToList(),
			});
		}

		public void SetCheckedState(int expenseId, bool? state)
		{
			expenseProvider.SetCheckedState(expenseId, state);
		}

		/// <summary>
		/// Each expense is loaded, flagged and saved one at a time through Save.
		/// </summary>
		public void SetNonReimbursable(List<int> ids)
		{
			foreach (int id in ids)
			{
				ExpenseModel expense = this.GetExpense(id);
				expense.IsReimbursable = false;

				this.Save(expense);
			}
		}

		public void SetMetadata(long expenseId, string metadataKey, string value)
		{
			expenseProvider.SetMetadata(expenseId, metadataKey, value);
		}

		public string GetMetadata(long expenseId, string metadataKey)
		{
			return expenseProvider.GetMetadata(expenseId, metadataKey);
		}

		public List<SplittedExpenseModel> GetExpensesSplittedFrom(int expenseID)
		{
			return expenseProvider.GetExpensesSplittedFrom(expenseID);
		}

		public string GetLimitPeriodName(string limitPeriod)
		{
			return EvaluateLimitPeriodName(limitPeriod);
		}

		/// <summary>
		/// Maps period keys to label codes; any other value, including null, is returned unchanged.
		/// </summary>
		private static string EvaluateLimitPeriodName(string limitPeriod)
		{
			switch (limitPeriod)
			{
				case "Daily":
					return "DAY";
				case "Nightly":
					return "NIGHTLY";
				case "Guest":
					return "PER_GUEST";
				case "Weekly":
					return "WEEK";
				case "Monthly":
					return "MONTH";
				case "Yearly":
					return "YEAR";
				case "Expense":
					return "PER_EXPENSE";
			}

			return limitPeriod;
		}

		public bool IsVehicleUsedInExpense(int userID, int vehicleID)
		{
			return this.expenseProvider.IsVehicleUsedInExpense(userID, vehicleID);
		}

		public MealType GuessMealTypeByOcr(TimeSpan ocrTime)
		{
			// Entre 00h> 6h
			if (BeginOfDay <= ocrTime && ocrTime < BeginBreakFast)
				return MealType.Dinner;

			// Entre 6h->10h
			if (BeginBreakFast <= ocrTime && ocrTime < BeginLunch)
				return MealType.BreakFast;

			// Entre 10h->16h
			if (BeginLunch <= ocrTime && ocrTime < BeginDinner)
				return MealType.Lunch;

			// Entre 16h->22h
			if (BeginDinner <= ocrTime && ocrTime < EndOfDay)
				return MealType.Dinner;

			// Times at or after EndOfDay, and any time outside every range, count as breakfast.
			return MealType.BreakFast;
		}

		/// <summary>
		/// Returns how many expenses were created. With onlyDetails set, only Detail categories are
		/// handled and existing expenses are counted from the report details.
		/// </summary>
		public int AutoCreateExpenses(int reportID, int expenseReportTypeID, int affectedUserID, bool onlyDetails)
		{
			try
			{
				var categoryExpensesAutomatic = this.categoryProvider
					.GetCategoriesIdWithAutoCreatedExpenses(expenseReportTypeID)
					.Where(c => !onlyDetails || c.Type == "Detail")
					.ToList();

				// Returns 0 when no category of this report type has automatic creation.
				if (categoryExpensesAutomatic.Any() == false)
				{
					return 0;
				}

				List<ExpenseModel> expenses = onlyDetails
					? this.GetReportDetails(reportID)
					: this.GetReportAutoCreatedExpenses(reportID);

				var count = 0;

				foreach (ExpenseCategoryModel category in categoryExpensesAutomatic)
				{
					// Example: AutoCreateExpenseCount 3 with 1 existing expense creates 2. A null
					// count throws on .Value.
					int expenceCount = expenses.Where(e => e.ExpenseCategoryID == category.ID).ToList().Count;

					while (expenceCount < category.AutoCreateExpenseCount.Value)
					{
						traceService.Debug($"Creation auto d'une dépense de catégorie {category.Name} / {category.ID} pour le report {reportID}...");

						// CreateExpense is async; .Result blocks until it completes and wraps any
						// failure in an AggregateException.
						ExpenseModel expense = Task.Run(async () => await this.CreateExpense(affectedUserID, reportID, category.ID)).Result;
						// Child axis values are applied before the first save.
						ApplyChildrenAxesValues(category, expense);

						this.Save(expense);

						traceService.Debug($"Creation auto d'une dépense de catégorie {category.Name} / {category.ID} pour le report {reportID} [DONE]");

						count++;
						expenceCount++;
					}
				}

				return count;
			}
			catch (Exception e)
			{
				// The failure is logged, then rethrown with its original stack trace.
				traceService.Error("Echec de création des dépenses liées", e);
				throw;
			}
		}
	}
}
