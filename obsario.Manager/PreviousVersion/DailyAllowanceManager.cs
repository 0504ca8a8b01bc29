/*
 * Turns a traveller's itinerary of dated steps into per-diem expense lines, then saves, moves or
 * deletes them as a group. CalculateExpenses copies the steps and moves them onto the first step's
 * clock. It cuts the trip into stays per calendar day and picks, for each day, the per-diem in
 * force and the rates that qualify. For each rate it takes an amount for the place and builds an
 * unsaved expense with prefilled axes, a comment, overnight and deduction placeholders and an
 * optional extra amount. GenerateExpenses takes those models, replaces object references with IDs,
 * and inside one sync transaction deletes each per-diem's earlier expenses and saves the new ones.
 * The remaining public methods pass their arguments straight to the injected provider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZendaNoFramework;
using obsario.Model;
using obsario.Provider;
using obsario.Model.Enum;
using obsario.Exceptions;
using obsario.Services;
using Newtonsoft.Json;
using obsario.Attributes;
using obsario.Converter;

namespace obsario.Manager
{
	/// <summary>
	/// The fields marked InjectField are never assigned in this class, so every method relies on
	/// them being set from outside before it is called.
	/// </summary>
	public class DailyAllowanceManager : IDailyAllowanceManager, In2fManager
	{
		[InjectField]
		private IDailyAllowanceProvider dailyAllowanceProvider;
		[InjectField]
		private ConnectedUser connectedUser;
		[InjectField]
		private IAppManager appManager;
		[InjectField]
		private IUserManager userManager;
		[InjectField]
		private ICompanyProvider companyProvider;
		[InjectField]
		private ICategoryManager categoryManager;
		[InjectField]
		private IExpenseManager expenseManager;
		[InjectField]
		private In2fContext context;
		[InjectField]
		private IReportManager reportManager;
		[InjectField]
		private ISyncManager syncManager;
		[InjectField]
		private IDbProvider dbProvider;
		[InjectField]
		private IAxeManager axeManager;
		[InjectField]
		private ITranslationProvider translationProvider;
		[InjectField]
		private IExpenseProvider expenseProvider;
		[InjectField]
		private IAxeProvider axeProvider;
		[InjectField]
		private ITraceService traceService;

		/// <summary>
		/// One stretch of time spent at a step within a single calendar day. Date is that day at
		/// midnight, Duration is in seconds, and Step is the step where the traveller stays.
		/// </summary>
		private class TripStay
		{
			public DateTime Date { get; set; }
			public ExpensePerDiemStepModel Step { get; set; }
			public double Duration { get; set; }
		}

		/// <summary>
		/// Pairs an axe with its chosen value. onCompAxeChanged keeps a list of these to decide the
		/// expense's rebillable flag.
		/// </summary>
		private class AxeImpactRebillable
		{
			public AxeModel Axe { get; set; }
			public AxeValeurModel AxeValeur { get; set; }
		}

		public PerDiemModel Get(int id)
		{
			return dailyAllowanceProvider.Get(id, true);
		}

		public void Save(PerDiemModel perDiem)
		{
			dailyAllowanceProvider.Save(perDiem);
		}

		public void Delete(long id)
		{
			dailyAllowanceProvider.Delete(id);
		}

		public List<PerDiemModel> GetList()
		{
			return dailyAllowanceProvider.GetList();
		}

		/// <summary>
		/// Delegates entirely to the provider.
		/// </summary>
		public PerDiemModel Clone(int id, DateTime appliesDate, string updateCode, int accountID)
		{
			return dailyAllowanceProvider.Clone(id, appliesDate, updateCode, accountID);
		}

		public List<PerDiemModel> GetTemplateList()
		{
			return dailyAllowanceProvider.GetTemplateList();
		}

		public List<PerDiemModel> GetActiveUserPerDiems(int userId)
		{
			// Passes true, unlike CalculateExpenses, which passes false and loads the rate
			// collections itself when needed.
			return dailyAllowanceProvider.GetActiveUserPerDiems(userId, true);
		}

		public bool HasPerDiemActive(int accountID, int companyID)
		{
			return dailyAllowanceProvider.HasPerDiemActive(accountID, companyID);
		}

		public List<ExpensePerDiemExpenseModel> CalculateExpenses(int userId, int reportId, int categoryId, List<ExpensePerDiemModel> expensePerDiems)
		{
			// Loaded with false, these per-diems can arrive with null Rates. The day loop below
			// then fetches the full model once and copies its collections onto this cached
			// instance, so later days reuse them.
			List<PerDiemModel> userPerDiems = dailyAllowanceProvider.GetActiveUserPerDiems(userId, false);

			ExpenseReportModel report = reportManager.Get(reportId);
			UserModel user = userManager.GetUser(userId);
			// Throws InvalidOperationException when the user has no CompanyID.
			CompanyModel company = companyProvider.Get(user.CompanyID.Value);
			ExpenseCategoryModel category = categoryManager.GetCategory(categoryId);

			List<ExpensePerDiemExpenseModel> expensePerDiemExpenses = new List<ExpensePerDiemExpenseModel>();

			foreach (ExpensePerDiemModel expensePerDiem in expensePerDiems)
			{
				List<TripStay> stays = new List<TripStay>();
				// The JSON round trip builds new step objects, so the date shifting below does not
				// change the caller's ExpensePerDiemSteps.
				List<ExpensePerDiemStepModel> steps = JsonConvert.DeserializeObject<List<ExpensePerDiemStepModel>>(JsonConvert.SerializeObject(expensePerDiem.ExpensePerDiemSteps));
				// The reference offset is the UtcOffset of the first step in list order, not the
				// lowest StepOrder. It is 0 when there are no steps.
				int timeOffsetLocalNow = steps.FirstOrDefault()?.UtcOffset ?? 0;
				foreach (var step in steps)
				{
					// Moves every step onto the reference offset. With a reference of 60 and a
					// step at 14:00 with offset 120, the step becomes 14:00 - 120 + 60 minutes =
					// 13:00.
					step.Date = step.Date.AddMinutes(-step.UtcOffset + timeOffsetLocalNow);
				}

				foreach (ExpensePerDiemStepModel step in steps)
				{
					// The successor is found by StepOrder + 1, not by list position. The step with
					// no successor produces no stays, so its arrival ends the trip, and a gap in
					// StepOrder also stops stays for the step before the gap.
					ExpensePerDiemStepModel nextPlace = steps.FirstOrDefault(s => s.StepOrder == step.StepOrder + 1);
					if (nextPlace != null)
					{
						var stayDate = step.Date;
						do
						{
							// Each stay ends at the next midnight unless the next step is on the
							// same day. Step at 10 Mar 18:00, next at 12 Mar 09:00: stays of 21600
							// s (10 Mar), 86400 s (11 Mar) and 32400 s (12 Mar). Because this is a
							// do-while, a successor at the same instant still yields one stay of
							// zero seconds.
							DateTime nextEndLoopStayDate = stayDate.Date != nextPlace.Date.Date ? new DateTime(stayDate.Year, stayDate.Month, stayDate.Day).AddDays(1) : nextPlace.Date;
							var hourInSeconds = nextEndLoopStayDate.Subtract(stayDate).TotalSeconds;
							stays.Add(new TripStay { Date = stayDate.Date, Duration = hourInSeconds, Step = step});
							stayDate = nextEndLoopStayDate;
						} while (stayDate < nextPlace.Date);
					}
				}

				// GroupBy keeps the order in which keys first appear, and within a day the stays
				// keep the order they were added. The days are therefore chronological when the
				// steps are.
				List<IGrouping<DateTime, TripStay>> daysStays = stays.GroupBy(t => t.Date).ToList();

				// Total trip length in seconds, tested later against RatesGlobalTripMinimumLast.
				double globalTripTime = daysStays.Sum(stay => stay.Sum(s => s.Duration));
				int index = 0;
				IGrouping<DateTime, TripStay> lastDay = daysStays.LastOrDefault();
				foreach (IGrouping<DateTime, TripStay> stay in daysStays)
				{
					// Takes the per-diem with the latest AppliesFrom on or before the day,
					// breaking ties by lowest ID. The key is midnight, so an AppliesFrom later
					// that same day does not count. Days before every AppliesFrom get no expense.
					PerDiemModel perDiem = userPerDiems.Where(p => p.AppliesFrom <= stay.Key).OrderByDescending(p => p.AppliesFrom).ThenBy(p => p.ID).FirstOrDefault();
					if (perDiem != null)
					{
						if (perDiem.Rates == null)
						{
							PerDiemModel pm = dailyAllowanceProvider.Get(perDiem.ID, true);
							perDiem.Rates = pm.Rates;
							perDiem.Deductions = pm.Deductions;
							perDiem.Overnights = pm.Overnights;
							perDiem.AdditionalReimbursments = pm.AdditionalReimbursments;
						}
						double globalStayTime = stay.Sum(s => s.Duration);

						// For a one-day trip both flags are true.
						bool isFirstDay = stay.Key == daysStays.First().Key;
						bool isLastDay = stay.Key == daysStays.Last().Key;
						TripStay stayOfReference = null;
						// The reference stay decides which step's place sets the amount, the
						// StepUniqueID and the ExpenseDate.
						if (!isLastDay)
						{
							switch (perDiem.MultipleRegionSameDayPriority)
							{
								case "FirstVisited":
									stayOfReference = stay.First();
									break;
								case "LastVisited":
									stayOfReference = stay.Last();
									break;
								// Any other value, including null, lands here. OrderByDescending
								// is stable, so tied durations keep the earlier stay.
								default: //"LonguestStayOfDay":
									stayOfReference = stay.OrderByDescending(s => s.Duration).First();
									break;
							}
						}
						else
						{
							switch (perDiem.LastDayRatePriority)
							{
								case "LatestPlaceOfLastDay":
									stayOfReference = stay.Last();
									break;
								case "LatestPlaceOfTheDayBefore":
									// With no group for the previous calendar day (a one-day
									// trip), the last day's own stays are used instead.
									stayOfReference = (daysStays.FirstOrDefault(d => d.Key.Date == stay.Key.Date.AddDays(-1)) ?? stay).Last();
									break;
								case "LonguestStayOfLastDay":
									stayOfReference = stay.OrderByDescending(s => s.Duration).First();
									break;
								// Any other value, including null, uses the longest stay of the
								// day before, with the same fallback as above. The reference stay
								// then belongs to the previous day, so the last day's expense is
								// dated on that previous day.
								default: //"LonguestStayOfTheDayBefore":
									stayOfReference = (daysStays.FirstOrDefault(d => d.Key.Date == stay.Key.Date.AddDays(-1)) ?? stay).OrderByDescending(s => s.Duration).First();
									break;
							}
						}
						// Both minimums are compared directly with second counts using a strict
						// greater-than. A rate with RatesDailyMinimumLast of 28800 is dropped for
						// a day of exactly 28800 s.
						List<PerDiemVariableModel> rates = perDiem.Rates.Where(r => (!r.RatesGlobalTripMinimumLast.HasValue || globalTripTime > r.RatesGlobalTripMinimumLast.Value) && (!r.RatesDailyMinimumLast.HasValue || globalStayTime > r.RatesDailyMinimumLast.Value)).ToList();
						// && binds before ||. Middle days and one-day trips drop every first-only
						// and last-only rate. The first day keeps first-only rates but drops
						// last-only rates and rates flagged to yield to a first or last-day rate.
						// The last day mirrors this.
						if (!isFirstDay && !isLastDay || (isFirstDay && isLastDay))
						{
							rates = rates.Where(r => r.RatesApplyOnlyOnFirstDay != true && r.RatesApplyOnlyOnLastDay != true).ToList();
						}
						else if (isFirstDay)
						{
							rates = rates.Where(r => r.RatesApplyOnlyOnLastDay != true && r.RatesWillNotApplyIfFirstOrLastDayRateApplies != true).ToList();
						}
						else if (isLastDay)
						{
							rates = rates.Where(r => r.RatesApplyOnlyOnFirstDay != true && r.RatesWillNotApplyIfFirstOrLastDayRateApplies != true).ToList();
						}

						// When several rates remain, the rates flagged
						// WillNotApplyIfBiggerRateApplies are removed as long as one unflagged
						// rate is left. Several unflagged rates can survive, and each one yields
						// its own expense.
						if (rates.Count() > 1)
						{
							if (rates.Any(r => r.RatesWillNotApplyIfBiggerRateApplies != true))
							{
								rates = rates.Where(r => r.RatesWillNotApplyIfBiggerRateApplies != true).ToList();
							}
							else
							{
								// All rates are flagged, so one is kept. It is the rate with the
								// highest daily minimum if that minimum is larger than the highest
								// trip minimum, otherwise the rate with the highest trip minimum.
								// Daily {0, 36000} and trip {86400, 0}: 36000 > 86400 is false, so
								// the rate with the 86400 trip minimum is kept.
								int rID = rates.OrderByDescending(r => r.RatesDailyMinimumLast.GetValueOrDefault(0)).ToList().First().RatesDailyMinimumLast.GetValueOrDefault(0) > rates.OrderByDescending(r => r.RatesGlobalTripMinimumLast.GetValueOrDefault(0)).ToList().First().RatesGlobalTripMinimumLast.GetValueOrDefault(0)
									? rates.OrderByDescending(r => r.RatesDailyMinimumLast.GetValueOrDefault(0)).ToList().First().ID
									: rates.OrderByDescending(r => r.RatesGlobalTripMinimumLast.GetValueOrDefault(0)).ToList().First().ID;
								rates = rates.Where(r => r.ID == rID).ToList();
							}
						}

						if (rates.Any())
						{
							ExpensePerDiemStepModel nextStep = null;
							// nextStep lives outside this loop, so it carries the value left by
							// the previous rate's comment pass. A rate with no amount for the
							// place is skipped silently.
							foreach (PerDiemVariableModel rate in rates.ToList())
							{
								// stayOfReference cannot be null here, since every day group holds
								// at least one stay.
								PerDiemAmountModel rateAmount = GetAmount(rate, stayOfReference.Step);
								if (rateAmount != null)
								{
									ExpensePerDiemExpenseModel newExpense = new ExpensePerDiemExpenseModel()
									{
										UniqueID = context.NewGuid(),
										Deductions = new List<ExpensePerDiemVariableAmountModel>(),
										Overnights = new List<ExpensePerDiemVariableAmountModel>(),
										StepUniqueID = stayOfReference.Step.UniqueID
									};

									// With no Reimbursable axe the expense is reimbursable. A
									// ForcedReimbursableValue of true turns that off. Rebillable
									// is set only when the category's default for that axe is
									// true.
									AxeStatusInCategModel axeStatusReimbursable = category.AxeStatus.FirstOrDefault(a => a.Axe.SpecificCode == "Reimbursable");
									AxeStatusInCategModel axeStatusRebillable = category.AxeStatus.FirstOrDefault(a => a.Axe.SpecificCode == "Rebillable");

									// AmountTTC starts at 0 and is built up further down. Both
									// conversion rates are fixed at 1, and ExpenseType is later
									// replaced with "PerDiem".
									ExpenseModel expenseModel = new ExpenseModel()
									{
										AmountTTC = 0,
										DeviseID = perDiem.DeviseID,
										AffectedUserID = userId,
										CreationUserID = connectedUser.ID,
										CreationDate = DateTime.Now,
										ExpenseDate = stayOfReference.Date,
										UniqueID = context.NewGuid(),
										UserDeviseID = user.DeviseID,
										ExpenseReportID = report.ID,
										ExpenseReportTypeID = report.ExpenseReportTypeID,
										ExpenseType = ExpenseCategoryType.Expense.ToString(),
										IsReimbursable = (axeStatusReimbursable == null || axeStatusReimbursable.ForcedReimbursableValue != true),
										IsRebillable = (axeStatusRebillable != null && axeStatusRebillable.DefaultRebillableValue == true),
										ImputCompanyDeviseID = company.DeviseID,
										ImputCompanyDeviseConvRate = 1,
										UserDeviseConvRate = 1,
										ExpenseCategoryID = categoryId,
										ExpensesAxesValeurs = new List<ExpensesAxesValeurModel>(),
										ExpenseTaxes = new List<ExpenseTaxeModel>(),
										AccountingAccount = category.AccountingAccount
									};
									newExpense.Expense = expenseModel;
									// Prefill the payment method
									AxeStatusInCategModel axeStatus = category.AxeStatus.FirstOrDefault(a => a.Axe.SpecificCode == "PaymentMethod" && a.Axe.CompanyID == company.ID);
									ExpensesAxesValeurModel axesValeurs = null;
									List<AxeImpactRebillable> axeImpactRebillable = new List<AxeImpactRebillable>();
									if (axeStatus != null)
									{
										// A hidden axe gets a value only when its axe sets
										// ApplyDefaultAxeValueIfStatusHidden.
										if (axeStatus.Status != AxeStatusType.Hidden.ToString() || axeStatus.Axe.ApplyDefaultAxeValueIfStatusHidden == true)
										{
											if (axeStatus.PrefillType != null && axeStatus.PrefillType != AxePrefillType.Nothing.ToString())
											{
												if (axeStatus.PrefillType == AxePrefillType.Specific.ToString())
												{
													axesValeurs = new ExpensesAxesValeurModel()
													{
														AxeID = (int)axeStatus.AxeID,
														AxeValeurID = axeStatus.PrefillAxeValeurID
													};
												}
												else if (axeStatus.PrefillType == AxePrefillType.LastUsed.ToString())
												{
													// A result of zero or less means no earlier payment
													// method was found, and nothing is prefilled.
													int payementID = expenseProvider.GetLastPaymentMethodUsed(category.ID, null);
													if (payementID > 0)
													{
														axesValeurs = new ExpensesAxesValeurModel()
														{
															AxeID = (int)axeStatus.AxeID,
															AxeValeurID = payementID
														};
													}
												}
											}
											else
											{
												string paymentMethod = user.GetParameter(UserParameters.DefaultPaymentMethod);
												if (!String.IsNullOrEmpty(paymentMethod))
												{
													if (paymentMethod == "LAST")
													{
														int paymentToUse = expenseProvider.GetLastPaymentMethodUsed(category.ID, null);
														if (paymentToUse > 0)
														{
															axesValeurs = new ExpensesAxesValeurModel()
															{
																AxeID = (int)axeStatus.AxeID,
																AxeValeurID = paymentToUse
															};
														}
													}
													else if (!String.IsNullOrEmpty(paymentMethod) && paymentMethod != "LAST")
													{
														// Any other parameter value is turned into an axe
														// value ID by the axe provider.
														axesValeurs = new ExpensesAxesValeurModel()
														{
															AxeID = (int)axeStatus.AxeID,
															AxeValeurID = axeProvider.GetAxeValeurID(paymentMethod)
														};
													}
												}
											}
										}

										if (axesValeurs != null) // If the company has a value for the payment method, force the company value
										{
											var paymentMethodModel = axeProvider.GetAxeValeur<PaymentMethodModel>((int)axesValeurs.AxeValeurID);
											// A payment method that debits the company clears
											// IsReimbursable. This step can clear the flag but
											// never sets it.
											if (newExpense.Expense.IsReimbursable == true)
											{
												newExpense.Expense.IsReimbursable = !paymentMethodModel.IsDebitingCompany;
											}
											newExpense.Expense.ExpensesAxesValeurs.Add(axesValeurs);
										}
										else if (axeStatus.Status == AxeStatusType.Mandatory.ToString())
										{
											// No payment method value on a Mandatory axe marks the
											// expense incomplete, but the expense is still
											// produced.
											newExpense.Expense.IsIncomplete = true;
										}
									}
									else
									{
										// Logged only. The expense goes on without a payment
										// method axe.
										traceService.Error("Attention, il manque l'axestatus paymentmethod pour cett catégorie. Il faut revalider l'axe sur le compte");
									}
									// Prefill the others axe
									foreach (var axeStatus2 in category.AxeStatus.Where(a => a.Axe.SpecificCode != "PaymentMethod" && a.Axe.SpecificCode != "AmountTTC" && a.Axe.SpecificCode != "Date" && a.Axe.CompanyID == company.ID))
									{
										// Cleared for each axe so a value from the payment method
										// step or a previous axe is not added again. Axes that
										// belong to another company are skipped.
										axesValeurs = null;

										// Not an else-branch: a later matching prefill branch
										// replaces this checkbox default.
										if (axeStatus2.Axe.Type == AxeType.Checkbox.ToString())
										{
											axesValeurs = new ExpensesAxesValeurModel() { AxeID = (int)axeStatus2.AxeID, Value = (axeStatus2.Axe.DefaultCheckboxValue == true ? "True" : null) };
										}
										// For the cost center, a Specific category prefill wins.
										// Any other category prefill type, LastUsed included, adds
										// no value here. Without a category prefill, the user's
										// DefaultCostCenterID is used.
										if (axeStatus2.Axe.SpecificCode == SpecificAxeType.CostCenter.ToString())
										{
											if (axeStatus2.PrefillType != null && axeStatus2.PrefillType != AxePrefillType.Nothing.ToString())
											{
												if (axeStatus2.PrefillType == AxePrefillType.Specific.ToString())
												{
													axesValeurs = new ExpensesAxesValeurModel()
													{
														AxeID = (int)axeStatus2.AxeID,
														AxeValeurID = axeStatus2.PrefillAxeValeurID
													};
												}
											}
											else if (user.DefaultCostCenterID != null)
											{
												axesValeurs = new ExpensesAxesValeurModel()
												{
													AxeID = (int)axeStatus2.AxeID,
													AxeValeurID = (int)user.DefaultCostCenterID
												};
											}
										}
										else if (axeStatus2.PrefillType != null && axeStatus2.PrefillType != AxePrefillType.Nothing.ToString())
										{
											// For other axes the category prefill takes
											// precedence. The user's AxesPreFill entries are
											// checked only when the category defines no prefill or
											// defines Nothing.
											if (axeStatus2.PrefillType == AxePrefillType.Specific.ToString())
											{
												if (axeStatus2.PrefillAxeValeurID != null)
												{
													axesValeurs = new ExpensesAxesValeurModel()
													{
														AxeID = (int)axeStatus2.AxeID,
														AxeValeurID = axeStatus2.PrefillAxeValeurID
													};
												}
											}
											else if (axeStatus2.PrefillType == AxePrefillType.LastUsed.ToString())
											{
												// The stored last value is a string. Only values
												// that parse as an integer become an axe value ID,
												// and anything else leaves the axe empty.
												string lastAxeValue = axeManager.GetLastAxePrefillValue((int)axeStatus2.AxeID, reportId);
												int axeValeurID;
												if (lastAxeValue != null && int.TryParse(lastAxeValue, out axeValeurID))
												{
													axesValeurs = new ExpensesAxesValeurModel()
													{
														AxeID = (int)axeStatus2.AxeID,
														AxeValeurID = axeValeurID
													};
												}
											}
										}
										else if (user.AxesPreFill.Any(pf => pf.Type == AxePrefillType.LastUsed.ToString() && pf.AxeID == axeStatus2.AxeID))
										{
											// Same last-used lookup, chosen by the user's own
											// prefill settings instead of the category's.
											string lastAxeValue = axeManager.GetLastAxePrefillValue((int)axeStatus2.AxeID, reportId);
											int axeValeurID;
											if (lastAxeValue != null && int.TryParse(lastAxeValue, out axeValeurID))
											{
												axesValeurs = new ExpensesAxesValeurModel()
												{
													AxeID = (int)axeStatus2.AxeID,
													AxeValeurID = axeValeurID
												};
											}
										}
										else if (user.AxesPreFill.Any(pf => pf.Type == AxePrefillType.Specific.ToString() && pf.AxeID == axeStatus2.AxeID))
										{
											// The first Specific entry for this axe wins, and one
											// with a null AxeValeurID adds nothing.
											AxePreFillModel pFill = user.AxesPreFill.First(pf => pf.Type == AxePrefillType.Specific.ToString() && pf.AxeID == axeStatus2.AxeID);
											if (pFill.AxeValeurID != null)
											{
												axesValeurs = new ExpensesAxesValeurModel()
												{
													AxeID = (int)axeStatus2.AxeID,
													AxeValeurID = pFill.AxeValeurID
												};
											}
										}
										// Uses the same hidden-axe rule as the payment method.
										// When a value exists but may not be applied to a hidden
										// axe, the else branch still marks a Mandatory axe
										// incomplete.
										if (axesValeurs != null && (axeStatus2.Status != AxeStatusType.Hidden.ToString() || axeStatus2.Axe.ApplyDefaultAxeValueIfStatusHidden == true))
										{
											newExpense.Expense.ExpensesAxesValeurs.Add(axesValeurs);

											if (axesValeurs.AxeValeurID != null)
											{
												// Only values with an ID affect rebillability, so
												// checkbox values never do. The list is new for each
												// expense, so only this expense's axes take part.
												onCompAxeChanged(newExpense.Expense, axeImpactRebillable, (int)axesValeurs.AxeValeurID, axeStatus2);
											}
										}
										else
										{
											if (axeStatus2.Status == AxeStatusType.Mandatory.ToString())
											{
												newExpense.Expense.IsIncomplete = true;
											}
										}
									}
									newExpense.Rate = new ExpensePerDiemVariableAmountModel()
									{
										UniqueID = context.NewGuid(),
										PerDiemAmountID = rateAmount.ID,
										PerDiemAmount = rateAmount,
										PerDiemVariable = rate
									};

									string pratiqueComment = string.Empty;
									// True only while the day being processed is the trip's last
									// day.
									bool add = lastDay.Key == stay.Key;
									TripStay firstStay = stay.First();
									TripStay lastStay = stay.Last();
									// The final step in list order of the copied steps. The
									// comment uses it as the trip's end place.
									ExpensePerDiemStepModel lastOfLastDay = steps.Last();
									int i = 0;
									// Adds one comment line per stay of the day. nextStep names
									// where the traveller goes after each stay.
									foreach (TripStay s in stay)
									{
										if (s == lastStay && isLastDay)
										{
											nextStep = steps.Last();
										}
										if (s == lastStay && !isLastDay)
										{
											// index counts every day, including days with no
											// per-diem, so index + 1 is the position of the
											// following day in daysStays.
											nextStep = daysStays[index + 1].First().Step;
										}
										else if (s != lastStay)
										{
											// Calls ToList on the group for each stay, and i
											// follows the position of s within it.
											nextStep = stay.ToList()[i + 1].Step;
										}
										if (!string.IsNullOrEmpty(pratiqueComment))
										{
											pratiqueComment += Environment.NewLine;
										}

										TimeSpan timeSpan = TimeSpan.FromSeconds(s.Duration);
										DateTime previousUtcDate;
										DateTime newUtcDate;
										// A later day's first stay begins at that day's midnight,
										// so midnight becomes its start rather than the step's
										// original departure time.
										if (s == firstStay && !isFirstDay)
										{
											previousUtcDate = firstStay.Date;
											newUtcDate = firstStay.Date;
										}
										else
										{
											previousUtcDate = s.Step.Date;
											newUtcDate = s.Step.Date;
										}

										DateTime stayEndDate = previousUtcDate.AddSeconds(s.Duration);
										// Moves the time back from the reference offset to the
										// step's own offset. Reference 60 and step 120 add 60
										// minutes. When the result differs, a local-time line is
										// appended below.
										newUtcDate = newUtcDate.AddMinutes(s.Step.UtcOffset - timeOffsetLocalNow);
										DateTime localStayEndDate = newUtcDate.AddSeconds(s.Duration);

										// Stays are never longer than one day, so Days == 1 only
										// for a full 86400 s stay. That stay gets the short day
										// comment with just the place label.
										if (timeSpan.Days == 1)
										{
											pratiqueComment += string.Format(translationProvider.GetAppTranslation("DAILY_ALLOWANCE_DAY_COMMENT", connectedUser.Culture), s.Step.PlaceLabel);
										}
										else
										{
											// && binds before ||, and the whole group is in
											// parentheses. On the last day of a multi-day trip, a
											// stay at the day's first place gets the return
											// wording when the day has one stay or the place is
											// also the final step's. That wording shows the final
											// place and end time.
											if (daysStays.Count > 1 && add && ((stay.Count() == 1 && s.Step.PlaceID == firstStay.Step.PlaceID) || lastOfLastDay?.PlaceID == s.Step.PlaceID && s.Step.PlaceID == firstStay.Step.PlaceID))
											{
												pratiqueComment += string.Format(translationProvider.GetAppTranslation("DAILY_ALLOWANCE_HOURS_COMMENT_RETURN", connectedUser.Culture), lastOfLastDay.PlaceLabel, stayEndDate.ToString("HH:mm"));
											}
											else if (stay.Count() == 1 || lastOfLastDay?.PlaceID == s.Step.PlaceID)
											{
												pratiqueComment += string.Format(translationProvider.GetAppTranslation("DAILY_ALLOWANCE_HOURS_COMMENT", connectedUser.Culture), timeSpan.ToString(@"hh\:mm"), s.Step.PlaceLabel, previousUtcDate.ToString("HH:mm"), stayEndDate.ToString("HH:mm"));
											}
											else
											{
												pratiqueComment += string.Format(translationProvider.GetAppTranslation("DAILY_ALLOWANCE_HOURS_COMMENT_DETAIL", connectedUser.Culture), timeSpan.ToString(@"hh\:mm"), s.Step.PlaceLabel, nextStep?.PlaceLabel, previousUtcDate.ToString("HH:mm"), stayEndDate.ToString("HH:mm"));
											}

											if (newUtcDate != previousUtcDate)
											{
												pratiqueComment += string.Format(translationProvider.GetAppTranslation("DAILY_ALLOWANCE_HOURS8_LOCAL_TIME_COMMENT", connectedUser.Culture), newUtcDate.ToString("HH:mm"), localStayEndDate.ToString("HH:mm"));
											}
										}
										i++;
									}

									newExpense.Expense.Comment = pratiqueComment;
									// Nullable addition: a null rate amount makes AmountTTC null.
									newExpense.Expense.AmountTTC += rateAmount.Amount;
									newExpense.Expense.ExpenseType = "PerDiem";
									// Every overnight variable is attached with only the variable
									// and a new UniqueID, and no amount is chosen here.
									foreach (PerDiemVariableModel overnight in perDiem.Overnights)
									{
										ExpensePerDiemVariableAmountModel variableAmount = new ExpensePerDiemVariableAmountModel()
										{
											PerDiemVariable = overnight,
											UniqueID = context.NewGuid()
										};
										newExpense.Overnights.Add(variableAmount);
									}

									// A deduction applies when it names no condition variable or
									// when its condition variable is this expense's rate.
									foreach (PerDiemVariableModel deduction in perDiem.Deductions.Where(d => d.DeductionApplyIfApplyPerDiemVariableID == null || d.DeductionApplyIfApplyPerDiemVariableID == newExpense.Rate.PerDiemVariable.ID))
									{
										ExpensePerDiemVariableAmountModel variableAmount = new ExpensePerDiemVariableAmountModel()
										{
											PerDiemVariable = deduction,
											UniqueID = context.NewGuid()
										};
										newExpense.Deductions.Add(variableAmount);
									}

									// The total passed in already includes the rate amount added
									// above.
									Tuple<decimal?, PerDiemVariableModel> additionalReimbursmentAmount = GetAdditionalReimbursmentAmount(perDiem.AdditionalReimbursments, rateAmount.Amount, stayOfReference.Step, newExpense.Expense.AmountTTC.GetValueOrDefault());
									if (additionalReimbursmentAmount != null)
									{
										newExpense.AdditionalReimbursmentAmountCalculated = additionalReimbursmentAmount.Item1;
										// Nullable addition again: a null computed amount, such as
										// a missing fixed amount, makes AmountTTC null.
										newExpense.Expense.AmountTTC += newExpense.AdditionalReimbursmentAmountCalculated;
										newExpense.AdditionalReimbursmentVariable = additionalReimbursmentAmount.Item2;
									}

									expensePerDiemExpenses.Add(newExpense);
								}
							}
						}
					}
					// Incremented for every day, matched or not, so the daysStays[index + 1]
					// lookup above stays aligned.
					index++;
				}
			}
			return expensePerDiemExpenses;
		}

		/// <summary>
		/// Keeps at most one entry per axe and adds one only when the chosen value sets
		/// NotRebillable or Rebillable. The flag then follows the winning entry: lowest RankOrder,
		/// then lowest ImpactRebillableRankOrder with null counted as 999. With no entries,
		/// IsRebillable is left as it is.
		/// </summary>
		private void onCompAxeChanged(ExpenseModel expense, List<AxeImpactRebillable> axeImpactRebillable, int axeValeurID, AxeStatusInCategModel axeStatus)
		{
			AxeValeurModel model = axeManager.GetAxeValeur<AxeValeurModel>(axeValeurID);
			// An unknown value ID removes any earlier entry for this axe, so a previously winning
			// value no longer counts.
			if (model == null)
			{
				var axeRebillable = axeImpactRebillable.FirstOrDefault(r => r.Axe.ID == axeStatus.Axe.ID);
				if (axeRebillable != null)
				{
					axeImpactRebillable.Remove(axeRebillable);
				}
			}
			else
			{
				var axeRebillable = axeImpactRebillable.FirstOrDefault(r => r.Axe.ID == axeStatus.AxeID);
				if (axeRebillable != null)
				{
					axeImpactRebillable.Remove(axeRebillable);
				}
				if (model.ImpactRebillableValue == AxeRebillable.NotRebillable.ToString() || model.ImpactRebillableValue == AxeRebillable.Rebillable.ToString())
				{
					axeImpactRebillable.Add(new AxeImpactRebillable() { Axe = axeStatus.Axe, AxeValeur = model });
				}
			}
			var x = axeImpactRebillable.OrderBy(a => a.Axe.RankOrder).ThenBy(a => a.Axe.ImpactRebillableRankOrder == null ? 999 : a.Axe.ImpactRebillableRankOrder).FirstOrDefault()?.AxeValeur;
			if (x?.ImpactRebillableValue == AxeRebillable.NotRebillable.ToString())
			{
				expense.IsRebillable = false;
			}
			else if (x?.ImpactRebillableValue == AxeRebillable.Rebillable.ToString())
			{
				expense.IsRebillable = true;
			}
		}

		/// <summary>
		/// Looks for the variable first by exact place ID, then by the first variable in list order
		/// whose place name appears among the step's address components, then by "restOfTheWorld".
		/// A fixed amount is returned as is. Otherwise the percentage applies to totalAmount when
		/// the variable is not tied to a rate or deduction variable, and to rateAmount when it is.
		/// Returns null when nothing matches, or when it is tied and rateAmount is null.
		/// </summary>
		public Tuple<decimal?, PerDiemVariableModel> GetAdditionalReimbursmentAmount(List<PerDiemVariableModel> variables, decimal? rateAmount, ExpensePerDiemStepModel step, decimal totalAmount)
		{
			List<string> addressComponents = step.AddressComponent != null ? JsonConvert.DeserializeObject<List<string>>(step.AddressComponent) : new List<string>();
			var variable = variables.FirstOrDefault(p => p.AdditionalApplyOnPerDiemPlace.PlaceID == step.PlaceID) //Matching with the placeID
			               ?? variables.FirstOrDefault(p => addressComponents != null && addressComponents.Contains(p.AdditionalApplyOnPerDiemPlace.Name)); //Matching with the address component name
			if (variable == null)
			{
				variable = variables.FirstOrDefault(p => p.AdditionalApplyOnPerDiemPlace.PlaceID == "restOfTheWorld");
			}
			if (variable != null)
			{
				if (variable.AdditionalIsFixedAmount == true)
				{
					return new Tuple<decimal?, PerDiemVariableModel>(variable.AdditionalFixedAmount, variable);
				}
				else if (variable.RatesAndDeductionPerDiemVariableID == null)
				{
					// Decimal division keeps the fraction: a percentage of 15 on a total of 80
					// gives 80 * 0.15 = 12.
					return new Tuple<decimal?, PerDiemVariableModel>(totalAmount * ((variable.AdditionalPercentage ?? 0) / 100), variable);
				}
				else if (rateAmount != null)
				{
					return new Tuple<decimal?, PerDiemVariableModel>(rateAmount * ((variable.AdditionalPercentage ?? 0) / 100), variable);
				}
			}
			return null;
		}

		public PerDiemAmountModel GetAmount(PerDiemVariableModel variable, ExpensePerDiemStepModel step)
		{
			// AddressComponent holds a JSON array of strings, and a null value means no
			// components.
			List<string> addressComponents = step.AddressComponent != null ? JsonConvert.DeserializeObject<List<string>>(step.AddressComponent) : new List<string>();
			List<PerDiemPlaceModel> places = variable.PerDiemAmounts.Select(a => a.PerDiemPlace).ToList();

			// Tries the exact place ID first. It then walks the address components in their own
			// order and takes the first one that names a place. Finally it falls back to
			// "restOfTheWorld", or returns null when none of these match.
			PerDiemPlaceModel selectedPlace = places.FirstOrDefault(p => p.PlaceID == step.PlaceID);

			if (selectedPlace == null && addressComponents != null)
			{
				foreach (var addressComponent in addressComponents)
				{
					selectedPlace = places.FirstOrDefault(p => addressComponent == p.Name);
					if (selectedPlace != null)
					{
						break;
					}
				}
			}

			if (selectedPlace == null)
			{
				selectedPlace = places.FirstOrDefault(p => p.PlaceID == "restOfTheWorld");
			}

			if (selectedPlace == null)
			{
				return null;
			}

			// Returns the first amount recorded for the chosen place when several share it.
			return variable.PerDiemAmounts.First(a => a.PerDiemPlaceID == selectedPlace.ID);
		}

		public PerDiemAmountModel GetAmount(PerDiemVariableModel perDiemVariable, int expensePerDiemExpenseID)
		{
			// Looks up the step linked to the saved expense so the same place rules apply to saved
			// per-diems.
			ExpensePerDiemStepModel place = dailyAllowanceProvider.GetExpensePerDiemStepByExpenseID(expensePerDiemExpenseID);
			return GetAmount(perDiemVariable, place);
		}

		[ErrorContextResolver("Dailyallowance.Generate")]
		public List<ExpenseDisplayModel> GenerateExpenses(List<ExpensePerDiemModel> expensePerDiems)
		{
			// Flattens the object graph before saving. Missing collections and Rate become empty.
			// Amount references turn into PerDiemAmountID, and variable objects are set to null,
			// except the additional reimbursement variable, which first gives up its ID.
			foreach (ExpensePerDiemExpenseModel expensePerDiemExpense in expensePerDiems.SelectMany(p => p.ExpensePerDiemSteps).Where(s => s.ExpensePerDiemExpenses != null).SelectMany(s => s.ExpensePerDiemExpenses))
			{
				if (expensePerDiemExpense.Deductions == null)
				{
					expensePerDiemExpense.Deductions = new List<ExpensePerDiemVariableAmountModel>();
				}

				if (expensePerDiemExpense.Overnights == null)
				{
					expensePerDiemExpense.Overnights = new List<ExpensePerDiemVariableAmountModel>();
				}

				if (expensePerDiemExpense.Rate == null)
				{
					expensePerDiemExpense.Rate = new ExpensePerDiemVariableAmountModel();
				}

				foreach (ExpensePerDiemVariableAmountModel a in expensePerDiemExpense.Deductions)
				{
					// Every deduction and overnight must carry a PerDiemAmount by now, or this
					// line throws NullReferenceException.
					a.PerDiemAmountID = a.PerDiemAmount.ID;
					a.PerDiemVariable = null;
				}

				foreach (ExpensePerDiemVariableAmountModel a in expensePerDiemExpense.Overnights)
				{
					a.PerDiemAmountID = a.PerDiemAmount.ID;
					a.PerDiemVariable = null;
				}

				if (expensePerDiemExpense.AdditionalReimbursmentVariable != null)
				{
					expensePerDiemExpense.AdditionalReimbursmentVariableID = expensePerDiemExpense.AdditionalReimbursmentVariable.ID;
					expensePerDiemExpense.AdditionalReimbursmentVariable = null;
				}

				// Keeps an existing PerDiemAmountID when there is no PerDiemAmount object.
				expensePerDiemExpense.Rate.PerDiemAmountID = expensePerDiemExpense.Rate.PerDiemAmount?.ID ?? expensePerDiemExpense.Rate.PerDiemAmountID;
				expensePerDiemExpense.Rate.PerDiemVariable = null;
			}

			List<long> expenseIDs = new List<long>();

			// Deletion and regeneration for all per-diems share one sync transaction. Commit is
			// reached only when every per-diem has been processed.
			using (ISyncTransaction transaction = syncManager.CreateTransaction(expensePerDiems))
			{
				foreach (ExpensePerDiemModel expensePerDiem in expensePerDiems)
				{
					// The per-diem's earlier expenses are removed first. Their IDs go into the
					// returned views along with the newly saved ones, and Distinct removes
					// repeats.
					foreach (ExpenseIDModel expense in dailyAllowanceProvider.DeleteExpensePerDiem(expensePerDiem.ID, false))
					{
						List<ExpenseModel> deletedExpenses = expenseManager.DeleteWithoutSync(expense);
						expenseIDs.AddRange(deletedExpenses.Select(e => e.ID));
					}
					List<ExpenseModel> noPaidExpenses = dailyAllowanceProvider.GenerateExpensePerDiemExpenses(expensePerDiem);
					foreach (ExpenseModel newExpense in noPaidExpenses)
					{
						// Each returned expense is matched to its step by Expense.UniqueID to
						// build the "Label (Place)" description. First throws when no step holds
						// an expense with that UniqueID.
						ExpensePerDiemStepModel expensePerDiemStep = expensePerDiem.ExpensePerDiemSteps.First(s => s.ExpensePerDiemExpenses != null && s.ExpensePerDiemExpenses.Any(e => e.Expense.UniqueID == newExpense.UniqueID));
						newExpense.Description = expensePerDiem.Label + " (" + expensePerDiemStep.PlaceLabel + ")";
						List<ExpenseModel> savedExpenses = expenseManager.SaveWithoutSync(newExpense);
						expenseIDs.AddRange(savedExpenses.Select(e => e.ID));
					}
				}
				transaction.Commit();
			}
			// The connection is released after the transaction block and before the views are
			// read.
			dbProvider.ReleaseConnection();
			return expenseManager.GetExpenseViews(new ExpenseQueryOptions() { IDs = expenseIDs.Distinct().ToList() });
		}

		[ErrorContextResolver("Dailyallowance.Delete")]
		public List<ExpenseDisplayModel> DeleteExpenses(ExpensePerDiemExpenseIDModel expenseIDModel)
		{
			List<long> expenseIDs = new List<long>();

			// Refuses the delete with a translated error when the per-diem's expenses are spread
			// over more than one report.
			if (!dailyAllowanceProvider.AllExpensesAreInTheSameReport(expenseIDModel.ID))
			{
				throw new obsarioException(obsarioErrorCode.GENERIC_ERROR, "DAILY_ALLOWANCE_DELETE_ERROR") { AppTradCode = true };
			}

			using (ISyncTransaction transaction = syncManager.CreateTransaction(expenseIDModel))
			{
				foreach (ExpenseIDModel expense in deleteExpensePerDiemExpenses(expenseIDModel.ID))
				{
					List<ExpenseModel> deletedExpenses = expenseManager.DeleteWithoutSync(expense);
					expenseIDs.AddRange(deletedExpenses.Select(e => e.ID));
				}
				transaction.Commit();
			}

			// When nothing was deleted, an empty list is returned without querying views.
			if (expenseIDs.Any())
			{
				return expenseManager.GetExpenseViews(new ExpenseQueryOptions() { IDs = expenseIDs.Distinct().ToList() });
			}
			else
			{
				return new List<ExpenseDisplayModel>();
			}
		}

		/// <summary>
		/// Finds the parent per-diem of one expense line and deletes every expense of that
		/// per-diem. Deleting one line therefore removes the whole set.
		/// </summary>
		private List<ExpenseIDModel> deleteExpensePerDiemExpenses(int expensePerDiemExpenseID)
		{
			ExpensePerDiemModel expensePerDiem = dailyAllowanceProvider.GetExpensePerDiemByExpenseID(expensePerDiemExpenseID, true);
			return dailyAllowanceProvider.DeleteExpensePerDiem(expensePerDiem.ID, true);
		}

		public void DeleteExpensePerDiemExpensesFromReport(ReportIDModel reportIDModel)
		{
			List<ExpenseModel> expenses = expenseManager.GetExpenses(new ExpenseQueryOptions() { ReportID = reportIDModel.ID });
			// Only the first expense linked to a per-diem is used, so only that per-diem's
			// expenses are deleted. The deleted IDs are discarded, and this method opens no sync
			// transaction of its own.
			int? expensePerDiemExpenseID = expenses.FirstOrDefault(e => e.ExpensePerDiemExpenseID != null)?.ExpensePerDiemExpenseID;

			if (expensePerDiemExpenseID != null)
			{
				deleteExpensePerDiemExpenses((int)expensePerDiemExpenseID);
			}
		}

		public int CountExpenses(int expensePerDiemExpenseID)
		{
			return dailyAllowanceProvider.CountExpenses(expensePerDiemExpenseID);
		}

		[ErrorContextResolver("Dailyallowance.ChangeReport")]
		public List<ExpenseDisplayModel> ChangeExpenseReport(ExpensePerDiemExpenseIDModel expenseIDModel, ReportIDModel reportIDModel)
		{
			List<long> expenseIDs = new List<long>();

			// Uses the same one-report check as DeleteExpenses, with its own error code.
			if (!dailyAllowanceProvider.AllExpensesAreInTheSameReport(expenseIDModel.ID))
			{
				throw new obsarioException(obsarioErrorCode.GENERIC_ERROR, "DAILY_ALLOWANCE_MOVE_ERROR") { AppTradCode = true };
			}

			using (ISyncTransaction transaction = syncManager.CreateTransaction(expenseIDModel, reportIDModel))
			{
				// Moves every expense of the parent per-diem, not only the line whose ID was
				// given.
				ExpensePerDiemModel expensePerDiem = dailyAllowanceProvider.GetExpensePerDiemByExpenseID(expenseIDModel.ID, true);
				List<long> movedExpenses = dailyAllowanceProvider.ChangeExpenseReport(expensePerDiem.ID, reportIDModel.ID);
				expenseIDs.AddRange(movedExpenses);

				transaction.Commit();
			}
			// Unlike the other methods, the moved IDs are not passed through Distinct.
			return expenseManager.GetExpenseViews(new ExpenseQueryOptions() { IDs = expenseIDs });
		}

		public ExpensePerDiemModel GetExpensePerDiem(int expensePerDiemID)
		{
			return dailyAllowanceProvider.GetExpensePerDiem(expensePerDiemID);
		}

		/// <summary>
		/// Makes one provider call per ID, and the results follow the order of the input list.
		/// </summary>
		public List<ExpensePerDiemModel> GetExpensePerDiems(List<int> expensePerDiemID)
		{
			List<ExpensePerDiemModel> expensePerDiems = new List<ExpensePerDiemModel>();

			foreach (int perDiemID in expensePerDiemID)
			{
				expensePerDiems.Add(GetExpensePerDiem(perDiemID));
			}

			return expensePerDiems;
		}

		public ExpensePerDiemModel GetExpensePerDiemByExpenseID(int expensePerDiemExpenseID)
		{
			return dailyAllowanceProvider.GetExpensePerDiemByExpenseID(expensePerDiemExpenseID, false);
		}

		public ExpensePerDiemStepModel GetExpensePerDiemStepByExpenseID(int expensePerDiemExpenseID)
		{
			return dailyAllowanceProvider.GetExpensePerDiemStepByExpenseID(expensePerDiemExpenseID);
		}

		public KeyValuePair<PerDiemModel, List<string>> CloneFromTemplate(int perDiemID, int perDiemTemplateID, DateTime appliesDate, int accountID)
		{
			return dailyAllowanceProvider.CloneFromTemplate(perDiemID, perDiemTemplateID, appliesDate, accountID);
		}

		public PerDiemModel GetTemplateByUpdateCode(string updateCode)
		{
			return dailyAllowanceProvider.GetTemplateByUpdateCode(updateCode);
		}
	}
}
