/*
 * Works out which spending rules apply to expenses in one category and enforces them.
 * calculateRules turns the category's occurrence cap and its limits into Rule objects; limits are
 * handed to loadLimits together with the rule list. It then loads the user's expenses over the
 * combined date window and resets their reimbursable amounts. Each rule is applied in a fixed
 * order: it caps amounts, adds validation messages and applies a flat-rate deduction. Every write
 * to an expense is gated by canModifyExpense, and only expenses whose messages were saved are
 * returned.
 */
using ZendaNoFramework.Core;
using obsario.Model;
using obsario.Provider;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Android.Net;
using System.Net.Http;
using Android.OS;
using ICSharpCode.SharpZipLib.Zip;
using ZendaNoFramework.Android;
using obsario.common;
using Newtonsoft.Json;

namespace obsario.Manager
{
	public partial class ExpenseManager : BaseManager, IExpenseManager, In2fManager
	{
		internal static List<ExpenseModel> calculateRules(List<ExpenseCategoryModel> categs, ICategoryProvider categoryProvider, IExpenseProvider expenseProvider, IReportProvider reportProvider, IAppManager appManager, IReportManager reportManager, ExpenseModel expense, DateTime? controlDate, int? controlCategory, int affectedUserID = -1)
		{
			// Without a category there is nothing to check, so an empty list is returned and no
			// expense is touched.
			if (!controlCategory.HasValue)
			{
				return new List<ExpenseModel>();
			}

			// categs is the caller's list, so a category loaded here with its limit and axis-limit
			// data stays in it for later calls.
			if (!categs.Any(c => c.ID == controlCategory.Value))
			{
				categs.Add(categoryProvider.GetCategory(controlCategory.Value, new ExpenseCategoryLoadOptions() { LoadLimit = true, LoadAxeLimit = true }));
			}

			var categ = categs.First(c => c.ID == controlCategory.Value);

			// A category with neither an amount limit nor an occurrence cap produces no rules at
			// all.
			if (categ.LimitOrForfeitOrNone == "None" && !categ.MaxOccurenceActivated)
			{
				return new List<ExpenseModel>();
			}
			
			var rules = new List<Rule>();

			// The occurrence window is built around controlDate, so without a date no MaxOccurence
			// rule is created.
			if (categ.MaxOccurenceActivated && controlDate.HasValue)
			{
				Rule rule = new Rule()
				{
					UniqueID = "MaxOccurence",
					ExpenseCount = categ.MaxOccurence ?? 0,
					Blocking = !categ.MaxOccurenceIsAlert,
					TradCode = categ.MaxOccurenceIsAlert ? categ.MaxOccurenceAlertText : categ.MaxOccurenceBlocText,
					Period = categ.MaxOccurencePeriod,
					CategoryID = categ.ID
				};

				// Month turns a mid-month date into the 1st through DaysInMonth (28 to 31), and
				// Year gives 1 January to 31 December. Day keeps controlDate itself as both
				// bounds. Any other period value leaves DateMin and DateMax null.
				switch (categ.MaxOccurencePeriod)
				{
					case "Day":
						rule.DateMin = controlDate;
						rule.DateMax = controlDate;
						break;
					case "Week":
						rule.DateMin = controlDate.Value.StartOfWeek(DayOfWeek.Monday);
						rule.DateMax = rule.DateMin.Value.AddDays(6);
						break;
					case "Month":
						rule.DateMin = new DateTime(controlDate.Value.Year, controlDate.Value.Month, 1);
						rule.DateMax = new DateTime(controlDate.Value.Year, controlDate.Value.Month, DateTime.DaysInMonth(controlDate.Value.Year, controlDate.Value.Month));
						break;
					case "Year":
						rule.DateMin = new DateTime(controlDate.Value.Year, 1, 1);
						rule.DateMax = new DateTime(controlDate.Value.Year, 12, 31);
						break;
				}

				rules.Add(rule);
			}
			
			if (categ.LimitOrForfeitOrNone == "Limit" || categ.LimitOrForfeitOrNone == "Proportional")
			{
				var limits = new List<ExpenseCategoryLimitModel>();

				if (expense != null)
				{
					// Limits tied to an axis value carried by the expense, for this category, take
					// precedence over the category's general limits.
					limits = categ.AxeLimits.SelectMany(al => al.ExpenseCategoryAxeValeurLimits).Where(l => l.ExpenseCategoryID == categ.ID && expense.ExpensesAxesValeurs?.Any(av => av.AxeValeurID == l.AxeValeurID) == true).ToList();
				}
				
				if (!limits.Any())
				{
					loadLimits(categ.Limits, categ, expense, rules, controlDate);
				}
				else
				{
					loadLimits(limits, categ, expense, rules, controlDate);
				}
			}

			if (!rules.Any())
			{
				return new List<ExpenseModel>();
			}
			
			List<ExpenseModel> updatedExpenses = new List<ExpenseModel>();

			ExpenseQueryOptions options = new ExpenseQueryOptions();

			// One query serves every rule by spanning the earliest DateMin to the latest DateMax
			// across them.
			if (rules.Any(r => r.DateMax.HasValue))
			{
				options.DateMax = rules.Where(r => r.DateMax.HasValue).Max(r => r.DateMax.Value);
			}
			if (rules.Any(r => r.DateMin.HasValue))
			{
				options.DateMin = rules.Where(r => r.DateMin.HasValue).Min(r => r.DateMin.Value);
			}

			List<ExpenseModel> expenses;

			// With no DateMin nothing is queried, so only the expense passed in can be evaluated.
			if (options.DateMin != null)
			{
				options.CategoryID = controlCategory;
				// The expense's own affected user wins; otherwise the parameter is used, which
				// defaults to -1.
				options.UserID = expense?.AffectedUserID ?? affectedUserID;
				options.IncludeChilds = true;
				options.IncludePerDiem = false;
				options.IncludeReceipts = false;
				options.IncludeExpensePreApprovedByExpense = false;

				expenses = expenseProvider.GetExpenses(options);
			}
			else
			{
				expenses = new List<ExpenseModel>();
			}

			// The expense being checked is added when it is unsaved or outside the window, so the
			// rules still see it.
			if (expense != null && !expenses.Any(e => e.ID == expense.ID))
			{
				expenses.Add(expense);
			}

			List<ExpenseReportModel> reports = new List<ExpenseReportModel>();

			// Each report is fetched once per ID for the status-based ordering, and Messages is
			// created here so the RemoveAll and Add calls below cannot meet null.
			expenses.ForEach(e =>
			{
				if (e.ExpenseReportID.HasValue && !reports.Any(r => r.ID == e.ExpenseReportID.Value))
				{
					reports.Add(reportManager.Get(e.ExpenseReportID.Value));
				}

				if (e.Messages == null)
				{
					e.Messages = new List<ExpenseValidationMessageModel>();
				}
			});
			
			// MaxOccurence comes first, then IDs ending in Max, then higher AxeValeurID (null
			// counts as 0). Non-blocking rules come before blocking ones, and DoNotGenerateMessage
			// rules come first. The last key is period: Expense, then Nightly or Guest, then the
			// rest. Order matters because blocking rules read the reimbursable amount left by
			// earlier ones.
			rules = rules.OrderBy(r => r.UniqueID == "MaxOccurence" ? 0 : 1).ThenBy(r => r.UniqueID.EndsWith("Max") ? 0 : 1).ThenByDescending(r => r.AxeValeurID ?? 0).ThenBy(r => r.Blocking).ThenByDescending(r => r.DoNotGenerateMessage).ThenBy(r =>
				{
					switch (r.Period)
					{
						case "Expense":
							return 0;
						case "Nightly":
						case "Guest":
							return 1;
						default:
							return 2;
					}
				}).ToList();

			// True only when a blocking per-expense rule and a blocking period rule both exist;
			// the per-expense rule then runs over the period rule's expenses.
			bool needsExpenseLimit = rules.Any(r => r.Period == "Expense" && r.Blocking && r.UniqueID != "MaxOccurence") && rules.Any(r => r.Period != "Expense" && r.Blocking && r.UniqueID != "MaxOccurence");

			// The first blocking period rule that is not Nightly or Guest decides which expenses
			// are reset; without one, only the checked expense is reset.
			ExpenseManager.Rule resetRule = rules.FirstOrDefault(r => r.UniqueID != "MaxOccurence" && r.Period != "Expense" && r.Blocking && r.Period != "Nightly" && r.Period != "Guest");
			List<ExpenseModel> toRecalculate;

			if (resetRule != null)
			{
				toRecalculate = expenses.Where(e => (e.ExpenseDate >= resetRule.DateMin && e.ExpenseDate <= resetRule.DateMax) || e.ID == resetRule.ExpenseID).ToList();
			}
			else if (expense != null)
			{
				toRecalculate = expenses.Where(e => e.ID == expense.ID).ToList();
			}
			else
			{
				toRecalculate = new List<ExpenseModel>();
			}

			foreach (var e in toRecalculate)
			{
				// Reimbursable amounts go back to AmountTTC before any rule runs, so caps from an
				// earlier run do not compound.
				if (canModifyExpense(reports.FirstOrDefault(r => r.ID == e.ExpenseReportID.GetValueOrDefault()), expense, e))
				{
					e.AmountReimbursableCalculated = e.AmountTTC;
					e.AmountReimbursableEffective = e.AmountTTC;
					e.PlafondIsRaised = false;
					e.DeductionAmountApplied = null;
				}
			}

			foreach (Rule rule in rules)
			{
				List<ExpenseModel> toValidate;

				if (needsExpenseLimit && rule.Blocking && rule.Period == "Expense" && rule.UniqueID != "MaxOccurence")
				{
					// Unlike resetRule, this lookup may return a Nightly or Guest rule.
					Rule limitRule = rules.FirstOrDefault(r => r.UniqueID != "MaxOccurence" && r.Period != "Expense" && r.Blocking);

					if (limitRule != null)
					{
						toValidate = expenses.Where(e => (e.ExpenseDate >= limitRule.DateMin && e.ExpenseDate <= limitRule.DateMax && e.ExpenseCategoryID == rule.CategoryID) || e.ID == limitRule.ExpenseID)
							.OrderByDescending(e => e.ExpenseReportID.HasValue ? reports.First(r => r.ID == e.ExpenseReportID.Value).GetActualStatus() : StatusCode.None)
							.ThenBy(e => e.ExpenseDate)
							.ThenBy(e => e.CreationDate)
							.ToList();
					}
					else
					{
						toValidate = new List<ExpenseModel>();
					}
				}
				else
				{
					// Takes expenses in the rule's window and category, or the rule's own
					// ExpenseID. They are ordered by report status descending, then expense date,
					// then creation date, so earlier expenses use up the budget first. When
					// DateMin is null, the lifted comparisons are false and only the ExpenseID
					// match remains.
					toValidate = expenses.Where(e => (e.ExpenseDate >= rule.DateMin && e.ExpenseDate <= rule.DateMax && e.ExpenseCategoryID == rule.CategoryID) || e.ID == rule.ExpenseID)
							.OrderByDescending(e => e.ExpenseReportID.HasValue ? reports.First(r => r.ID == e.ExpenseReportID.Value).GetActualStatus() : StatusCode.None)
							.ThenBy(e => e.ExpenseDate)
							.ThenBy(e => e.CreationDate)
							.ToList();
				}

				// runningReal sums converted amounts across this rule's expenses, and
				// occurenceCount counts them; both restart for each rule.
				decimal runningReal = 0;
				int occurenceCount = 0;

				foreach (var e in toValidate)
				{
					var report = reports.FirstOrDefault(r => r.ID == e.ExpenseReportID.GetValueOrDefault());
					
					if (canModifyExpense(report, expense, e))
					{
						// Clearing this rule's old messages first keeps a rerun from duplicating
						// them.
						e.Messages.RemoveAll(m => rule.UniqueID == m.RuleUniqueID);
					}

					if (rule.UniqueID == "MaxOccurence")
					{
						++occurenceCount;

						// Locked expenses still count toward the total; with ExpenseCount 2, the
						// third and later modifiable expenses get the message.
						if (canModifyExpense(report, expense, e) && occurenceCount > rule.ExpenseCount)
						{
							var msg = new ExpenseValidationMessageModel()
							{
								CategoryTradCode = categ.TradCode,
								RuleUniqueID = rule.UniqueID,
								ExpenseID = e.ID,
								Type = rule.Blocking ? "Blocking" : "Alert",
								TradCode = rule.TradCode
							};

							msg.MessageValues = new List<ExpenseValidationMessageValueModel>();

							msg.MessageValues.Add(new ExpenseValidationMessageValueModel() { Key = "MaxOccurences", Value = rule.ExpenseCount.ToString() });
							msg.MessageValues.Add(new ExpenseValidationMessageValueModel() { Key = "MaxOccurencesPeriod", IsTradCode = true, Value = rule.Period.ToUpper() });

							e.Messages.Add(msg);
						}
					}
					else if (e.AmountTTC.HasValue)
					{
						decimal calcRule = decimal.One;

						// A deduction left by an earlier rule or run is given back first, so the
						// flat-rate deduction is taken only once.
						if (e.DeductionAmountApplied.HasValue && canModifyExpense(report, expense, e))
						{
							e.AmountReimbursableCalculated = e.AmountReimbursableCalculated + e.DeductionAmountApplied;
							e.AmountReimbursableEffective = e.AmountReimbursableCalculated;
							e.DeductionAmountApplied = null;
						}
						
						// For a Proportional non-Max rule the cap is recomputed per expense, for
						// example 45.50 × 0.8 = 36.40, and calcRule stays 1. The new AmountMax is
						// stored on the shared rule and appears in its message.
						if (categ.LimitOrForfeitOrNone == "Proportional" && !rule.UniqueID.EndsWith("Max"))
						{
							rule.AmountMax = Math.Round(e.AmountTTC.GetValueOrDefault() * rule.AmountPercent, 2, MidpointRounding.AwayFromZero);
						}
						else
						{
							calcRule = rule.AmountPercent;
						}
						
						int nights = 1;

						// If TryParse fails, nights becomes 0, which makes the cap 0.
						if (rule.Period == "Nightly" && !string.IsNullOrEmpty(e.HotelNights))
						{
							int.TryParse(e.HotelNights, out nights);
						}

						if (rule.Period == "Guest")
						{
							if (!string.IsNullOrEmpty(e.MealExternalGuests) || !string.IsNullOrEmpty(e.MealInternalGuests))
							{
								// The spender counts as 1, plus every non-blank comma-separated
								// entry: two external entries and one internal entry give 4.
								int guests = 1;

								if (!string.IsNullOrEmpty(e.MealExternalGuests))
								{
									guests += e.MealExternalGuests.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).Where(t => !string.IsNullOrEmpty(t.Trim())).Count();
								}

								if (!string.IsNullOrEmpty(e.MealInternalGuests))
								{
									guests += e.MealInternalGuests.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).Where(t => !string.IsNullOrEmpty(t.Trim())).Count();
								}

								nights = guests;
							}
						}

						decimal converted;

						// Alert rules measure the full amount, while blocking rules measure what
						// earlier rules left reimbursable. Either is converted with the company
						// currency rate.
						if (!rule.Blocking)
						{
							converted = e.AmountTTC.Value * e.ImputCompanyDeviseConvRate.Value * calcRule;
						}
						else
						{
							converted = e.AmountReimbursableCalculated.Value * e.ImputCompanyDeviseConvRate.Value * calcRule;
						}
				
						// A per-expense rule judges each expense alone, while period rules
						// accumulate.
						if (rule.Period == "Expense" && rule.UniqueID != "MaxOccurence")
						{
							runningReal = converted;
						}
						else
						{
							runningReal += converted;
						}

						if (canModifyExpense(report, expense, e))
						{
							decimal max = rule.AmountMax * nights;

							if (runningReal > max)
							{
								if (rule.Blocking)
								{
									// This is the budget left before the expense, negated. With a
									// max of 100, 70 already used and 50 converted, runningReal is
									// 120 and (120−50)−100 = −30, which becomes 30 after division
									// by the rate and the sign flip. If earlier expenses already
									// exceeded the max, the result becomes 0.
									decimal newReimbursableConverted = (runningReal - converted) - max;

									newReimbursableConverted = (newReimbursableConverted / e.ImputCompanyDeviseConvRate.Value);

									if (newReimbursableConverted > 0)
									{
										newReimbursableConverted = 0;
									}
									else
									{
										newReimbursableConverted *= -1;
									}

									// A cap only ever lowers the reimbursable amount and never
									// raises one set by an earlier rule.
									if (newReimbursableConverted < e.AmountReimbursableCalculated)
									{
										e.AmountReimbursableCalculated = newReimbursableConverted;
										e.AmountReimbursableEffective = newReimbursableConverted;
										e.PlafondIsRaised = false;
									}
								}

								// continue also skips the flat-rate deduction below for this
								// expense.
								if (rule.DoNotGenerateMessage)
								{
									continue;
								}

								var msg = new ExpenseValidationMessageModel()
								{
									CategoryTradCode = categ.TradCode,
									RuleUniqueID = rule.UniqueID,
									ExpenseID = e.ID,
									Type = rule.Blocking ? "Limit" : "Alert",
									TradCode = rule.TradCode
								};

								msg.MessageValues = new List<ExpenseValidationMessageValueModel>();
								msg.MessageValues.Add(new ExpenseValidationMessageValueModel() { Key = "MaxAmount", Value = rule.AmountMax.ToString() });
								msg.MessageValues.Add(new ExpenseValidationMessageValueModel() { Key = "LimitCurrency", Value = appManager.GetDevise(e.ImputCompanyDeviseID).Sigle });

								string cap = string.Empty;

								// Period values not listed, including Day, Week, Month and Year
								// from the occurrence rule, leave CapPeriod empty.
								switch (rule.Period)
								{
									case "Expense":
										cap = "PER_EXPENSE";
										break;
									case "Guest":
										cap = "PER_GUEST";
										break;
									case "Nightly":
										cap = "NIGHTLY";
										break;
									case "Daily":
										cap = "DAY";
										break;
									case "Weekly":
										cap = "WEEK";
										break;
									case "Monthly":
										cap = "MONTH";
										break;
									case "Yearly":
										cap = "YEAR";
										break;
								}

								msg.MessageValues.Add(new ExpenseValidationMessageValueModel() { Key = "CapPeriod", IsTradCode = true, Value = cap });

								e.Messages.Add(msg);
							}

							// The deduction is cleared and then reapplied, so it is taken once per
							// rule pass; the next rule gives it back first.
							e.DeductionAmountApplied = null;
							
							if (categ.FlatRateDeduction != null)
							{
								// Takes the last template amount in list order whose AppliesFrom
								// is before the expense date. The amount is converted by dividing
								// by the rate and clamped to the reimbursable amount, so the
								// result never goes below zero.
								var templateAmount = categ.FlatRateDeduction?.FlatRateDeductionTemplateAmounts.LastOrDefault(d => d.AppliesFrom < e.ExpenseDate);

								if (templateAmount != null)
								{
									decimal? deductionAmount = templateAmount.Amount / e.ImputCompanyDeviseConvRate;

									if (deductionAmount > e.AmountReimbursableCalculated)
									{
										deductionAmount = e.AmountReimbursableCalculated;
									}

									e.AmountReimbursableCalculated = e.AmountReimbursableCalculated - deductionAmount;
									e.DeductionAmountApplied = deductionAmount;
									e.AmountReimbursableEffective = e.AmountReimbursableCalculated;
									e.PlafondIsRaised = false;
								}
							}
						}
					}
				}
			}
			
			expenses.ForEach(e =>
			{
				if (canModifyExpense(reports.FirstOrDefault(r => r.ID == e.ExpenseReportID.GetValueOrDefault()), expense, e))
				{
					// Skips saving for the checked expense when its date differs from controlDate.
					// Only expenses for which SaveValidationMessages returns true are reported
					// back.
					if (!(expense != null && e.ID == expense.ID && expense.ExpenseDate != controlDate) && expenseProvider.SaveValidationMessages(e))
					{
						updatedExpenses.Add(e);
					}
				}
			});

			return updatedExpenses;
		}
	}
}
