/*
 * Loads expenses by numeric or unique ID, cleans their guest lists and fills in the checker's
 * name, and saves expenses together with the rule recalculation that follows a save. GetExpense
 * serves cached models first and otherwise caches what the provider returns. Both save entry
 * points run saveBusinessLogic, then saveInternal, then onSave in that order. Save wraps
 * saveInternal in a sync transaction and SaveWithoutSync does not. saveBusinessLogic's parse-error
 * flag decides whether saveInternal moves the expense into the sync-error report. loadLimits turns
 * category limits into Rule objects whose date window comes from a control date.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Globalization;

using obsario.Exceptions;
using obsario.Extensions;
using obsario.Model;
using obsario.Model.Parameter;
using obsario.Model.Services;
using obsario.Provider;
using obsario.Resources;
using obsario.Services;
using obsario.Validation;

using ZendaNoFramework.Contract.Parameter;

using Parameters = ZendaNoFramework.Contract.Parameter;
using obsario.Model.Provider;
using ZendaNoFramework.Model;
using obsario.Attributes;
using obsario.common;
using obsario.common.Services;

namespace obsario.Manager
{
    public partial class ExpenseManager : BaseManager, IExpenseManager, In2fManager
    {
        /// <summary>
        /// Uses the cache when it holds the ID. Otherwise it queries the provider for this one ID
        /// and returns a model only when exactly one row comes back; zero rows give null and
        /// nothing is cached.
        /// </summary>
        public ExpenseModel GetExpense(long id)
        {
            if (cacheService.Contains<ExpenseModel>(id))
            {
                return cacheService.Get<ExpenseModel>(id);
            }
            ExpenseQueryOptions qo = new ExpenseQueryOptions();
            qo.IDs = new List<long>();
            qo.IDs.Add(id);
            // Deleted expenses are also returned, so a deleted expense can still be loaded, cached
            // and used as the old state in saveInternal.
            qo.IncludeDeleted = true;

            qo.IncludePerDiem = true;
            qo.IncludeReceipts = true;

            List<ExpenseModel> exps = expenseProvider.GetExpenses(qo);
            // Each expense with a pre-approval link gets its mission order loaded, and the
            // provider is given both the linked ID and the expense's own ID.
            if (exps.Any(e => e.ExpensePreApprovedByExpenseID.HasValue))
            {
                foreach (ExpenseModel e in exps.Where(e => e.ExpensePreApprovedByExpenseID.HasValue))
                    e.ExpensePreApprovedByExpense = expenseProvider.GetExpenseMissionOrder(e.ExpensePreApprovedByExpenseID.Value, e.ID);
            }

            if (exps.Count == 1)
            {
                ExpenseModel eModel = exps[0];

                // Deduplicates comma-separated guests: "Ann, Bob,Ann," splits into "Ann", " Bob"
                // and "Ann", trims them, keeps the distinct values and rejoins them as "Ann, Bob".
                // Distinct compares case-sensitively.
                if (!string.IsNullOrEmpty(eModel.MealInternalGuests))
                {
                    var guestList = eModel.MealInternalGuests.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    var guestDistinctList = string.Join(", ", guestList.Select(a => a.Trim()).Distinct());
                    eModel.MealInternalGuests = guestDistinctList;
                }

                if (!string.IsNullOrEmpty(eModel.MealExternalGuests))
                {
                    var guestExternalList = eModel.MealExternalGuests.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    var guesteExternalDistinctList = string.Join(", ", guestExternalList.Select(a => a.Trim()).Distinct());
                    eModel.MealExternalGuests = guesteExternalDistinctList;
                }

                if (eModel.CheckUserID.HasValue)
                {
                    try
                    {
                        // When the checker is the connected user, the name comes from the
                        // in-memory user and no provider lookup is made; any exception during
                        // either lookup leaves CheckUserName as loaded.
                        if (eModel.CheckUserID == ((UserModel)connectedUser).ID)
                        {
                            eModel.CheckUserName = ((UserModel)connectedUser).DisplayName();
                        }
                        else
                        {
                            eModel.CheckUserName = userProvider.GetUser(eModel.CheckUserID.Value, false).DisplayName();
                        }
                    }
                    catch
                    {
                    }
                }

                // The factory hands this same instance to the cache under its ID, so the cache
                // check above finds it on a later call.
                cacheService.Get<ExpenseModel>(eModel.ID, () => eModel);
                return eModel;
            }
            return null;
        }
        /// <summary>
        /// Resolves the unique ID to the numeric ID, so caching and normalization work exactly as
        /// in the numeric overload.
        /// </summary>
        public ExpenseModel GetExpense(string uniqueID)
        {
            var expID = expenseProvider.GetExpenseIdFromUniqueId(uniqueID);
            return GetExpense(expID);
        }

        /// <summary>
        /// The conversion uses the connected user's culture and account ID; epdCache is emptied
        /// first so this conversion starts without entries from earlier calls.
        /// </summary>
        public ExpenseDisplayModel GetViewModel(long id)
        {
            ExpenseModel exp = GetExpense(id);
            epdCache.Clear();
            return expenseModelToViewModel(exp, ((UserModel)connectedUser).Culture,
                                    ((UserModel)connectedUser).AccountID, false);
        }

        /// <summary>
        /// Business checks and validation run before the transaction opens; onSave runs only after
        /// Commit, so an exception in saveInternal skips both the commit and onSave.
        /// </summary>
        [ErrorContextResolver]
        public List<ExpenseModel> Save(ExpenseModel expense)
        {
            var parseError = saveBusinessLogic(expense);

            ExpenseModel oldExpense;
            UserModel affectedUser;
            List<ExpenseModel> res;
            if (expense.ExpensePerDiemVariableAmounts != null)
            {
                // Detaches the PerDiemVariable object from each variable amount before persisting;
                // the amounts' other fields are kept.
                foreach (var epdva in expense.ExpensePerDiemVariableAmounts)
                {
                    epdva.PerDiemVariable = null;
                }
            }
            using (var transaction = syncManager.CreateTransaction(expense))
            {
                res = saveInternal(expense, parseError, out oldExpense, out affectedUser);

                transaction.Commit();
            }

            onSave(expense, oldExpense, affectedUser);

            return res;
        }

        /// <summary>
        /// Same sequence as Save but without a sync transaction, and per-diem variable amounts keep
        /// their PerDiemVariable objects.
        /// </summary>
        public List<ExpenseModel> SaveWithoutSync(ExpenseModel expense)
        {
            var parseError = saveBusinessLogic(expense);

            ExpenseModel oldExpense;
            UserModel affectedUser;
            List<ExpenseModel> res = saveInternal(expense, parseError, out oldExpense, out affectedUser);

            onSave(expense, oldExpense, affectedUser);

            return res;
        }

        /// <summary>
        /// Refreshes conversion rates, computes AlertVat on one platform and validates. It returns
        /// true only when validation fails with ParseError; any other obsarioException propagates
        /// to the caller.
        /// </summary>
        bool saveBusinessLogic(ExpenseModel expense)
        {
            // A conversion rate of 1 is forced whenever the expense currency equals the target
            // currency.
            const decimal decimalRound = 1;

            if (!context.IsMobile) // Uniquement sending service
            {
                var rateService = DC.Resolve<In2fRateService>();
                // The async rate lookups are awaited inside Task.Run and blocked on with Wait, so
                // both rates are set before the checks below; a failing lookup surfaces as an
                // AggregateException.
                Task.Run(async () =>
                {
                    if (expense.DeviseID != expense.ImputCompanyDeviseID)
                    {
                        // The rate converts from the expense currency to the imputation company's
                        // currency.
                        expense.ImputCompanyDeviseConvRate = await rateService.GetRateFor(expense.DeviseID, expense.ImputCompanyDeviseID);
                    }
                    else if (expense.ImputCompanyDeviseConvRate != decimalRound)
                    {
                        expense.ImputCompanyDeviseConvRate = decimalRound;
                    }

                    if (expense.DeviseID != expense.UserDeviseID)
                        expense.UserDeviseConvRate = await rateService.GetRateFor(expense.DeviseID, expense.UserDeviseID);
                    else if (expense.UserDeviseConvRate != decimalRound)
                    {
                        expense.UserDeviseConvRate = decimalRound;
                    }
                }
                ).Wait();
            }

            // These checks also run when the lookup is skipped: a same-currency rate is reset to 1
            // whatever the client sent, and a different-currency rate is kept as received.
            if (expense.DeviseID == expense.ImputCompanyDeviseID && expense.ImputCompanyDeviseConvRate != decimalRound)
            {
                expense.ImputCompanyDeviseConvRate = decimalRound;
            }

            if (expense.DeviseID == expense.UserDeviseID && expense.UserDeviseConvRate != decimalRound)
            {
                expense.UserDeviseConvRate = decimalRound;
            }

            // AlertVat is first reset to false, so a flag left over from an earlier save does not
            // survive. A missing category ID becomes 0 for the lookup.
            if (context.Platform == obsarioPlatform.Android_Fly)
            {
                expense.AlertVat = false;
                ExpenseCategoryModel categ = DC.Resolve<ICategoryManager>().GetCategory(expense.ExpenseCategoryID.GetValueOrDefault());

                // Tax checks apply only to categories that recover tax, either through the
                // fuel-specific flag or through a non-zero recover rate.
                if (categ != null && (categ.TaxRecoverRateIsSpecFuel || (categ.TaxRecoverRate != null && (decimal)categ.TaxRecoverRate != Decimal.Zero)))
                {
                    #region test de la TVA par type de taxe
                    // First test: any tax with a positive amount whose accounting code is not
                    // among the category's tax types raises the alert and stops the loop.
                    foreach (var taxe in expense.ExpenseTaxes)
                    {
                        if (taxe.Amount > Decimal.Zero && !categ.TaxTypes.Any(t => t.AccountingCodeID == taxe.TaxTypeAccountingCodeID))
                        {
                            expense.AlertVat = true;
                            break;
                        }
                    }
                    #endregion

                    // The amount consistency test runs only for a positive gross amount and when
                    // the first test raised no alert.
                    if (expense.AmountTTC > Decimal.Zero)
                    {
                        if (!expense.AlertVat.GetValueOrDefault())
                        {
                            #region test par rapport au montant ttc
                            decimal totTtc;

                            decimal hotelTaxeAmount;
                            // Both '.' and ',' become the current culture's decimal separator, so
                            // "12.50" and "12,50" parse alike. Null or unparsable text counts as
                            // zero.
                            if (!decimal.TryParse(expense?.HotelTaxAmount?.Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)?.Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator), out hotelTaxeAmount))
                            {
                                hotelTaxeAmount = Decimal.Zero;
                            }

                            decimal tipAmount;
                            if (!decimal.TryParse(expense?.TipAmount?.Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)?.Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator), out tipAmount))
                            {
                                tipAmount = Decimal.Zero;
                            }

                            // Net amount is the gross minus hotel tax, then minus tip, each step
                            // floored at zero: 120 - 5 - 10 gives 105, and 10 - 15 gives 0.
                            var amounTtcWithHotelTaxe = expense.AmountTTC - hotelTaxeAmount > Decimal.Zero ? expense.AmountTTC - hotelTaxeAmount : Decimal.Zero;

                            var amounTtcWithHotelTaxeWithTip = amounTtcWithHotelTaxe - tipAmount > Decimal.Zero ? amounTtcWithHotelTaxe - tipAmount : Decimal.Zero;

                            totTtc = Decimal.Zero;

                            var isEqualsSum = false;
                            // Shortcut for a single tax: with net 120 and rate 0.2, 120 * 0.2 /
                            // 1.2 = 20.00 after CommonHelper.Fix to 2 decimals. If the stored
                            // amount is exactly 20, the tolerance test is skipped.
                            if (expense.ExpenseTaxes.Count == 1 && expense.ExpenseTaxes[0].Rate > Decimal.Zero && expense.ExpenseTaxes[0].Amount > Decimal.Zero &&
                                    Math.Abs(CommonHelper.Fix(amounTtcWithHotelTaxeWithTip.Value * expense.ExpenseTaxes[0].Rate / (Decimal.One + expense.ExpenseTaxes[0].Rate), 2) - expense.ExpenseTaxes[0].Amount) == 0)
                            {
                                isEqualsSum = true;
                            }

                            if (!isEqualsSum)
                            {
                                // Rebuilds a gross amount from each positive tax as amount * (1 +
                                // rate) / rate, so 20 at 0.2 gives 120. A tolerance is summed per
                                // tax.
                                decimal deltaTolere = Decimal.Zero;
                                DeviseModel currency = appManager.GetDevise(expense.DeviseID);
                                expense.ExpenseTaxes.ForEach(taxe =>
                                {
                                    if (taxe.Rate > Decimal.Zero && taxe.Amount > Decimal.Zero)
                                    {
                                        // With VatDecimalRound 0.01 this is 0.005, and a 0.2 rate
                                        // adds 0.005 / 0.2 + 0.005 = 0.03 to the tolerance.
                                        var deltaArondi = currency.VatDecimalRound / 0.01m * 0.005m;
                                        deltaTolere += (deltaArondi / taxe.Rate + deltaArondi);

                                        decimal ttc = taxe.Amount * (Decimal.One + taxe.Rate) / taxe.Rate;
                                        totTtc += ttc;
                                    }
                                });

                                // Alerts when the net amount is above the rebuilt total by at
                                // least the tolerance, or below it by more than the tolerance. Net
                                // 120.05 against 120 with tolerance 0.03 alerts. A zero rebuilt
                                // total never alerts.
                                var deltaReel = Math.Abs(amounTtcWithHotelTaxeWithTip.Value - totTtc);
                                if ((amounTtcWithHotelTaxeWithTip > totTtc && deltaReel >= deltaTolere)
                                        || (amounTtcWithHotelTaxeWithTip < totTtc && deltaReel > deltaTolere))
                                {
                                    if (totTtc > Decimal.Zero)
                                    {
                                        expense.AlertVat = true;
                                    }
                                }
                            }
                            #endregion
                        }
                    }
                }
            }

            // A ParseError is not thrown to the caller; the save still goes ahead, and the flag
            // sends the expense to the sync-error report.
            bool parseError = false;
            try
            {
                businessLogic.Validate(expense);
            }
            catch (obsarioException ex)
            {
                if (ex.ErrorCode == obsarioErrorCode.ParseError)
                {
                    parseError = true;
                }
                else
                {
                    throw;
                }

            }
            return parseError;
        }

        /// <summary>
        /// Applies derived fields and persists the expense. It then recalculates rules for the
        /// expense and its children. It returns every affected expense with the saved one at index
        /// 0, and outputs the pre-save state and the user loaded for mileage, which is null unless
        /// a Road expense has a distance.
        /// </summary>
        List<ExpenseModel> saveInternal(ExpenseModel expense, bool moveToSyncReport, out ExpenseModel oldExpense, out UserModel affectedUser)
        {
            var res = new List<ExpenseModel>();

            affectedUser = null;

            // This runs before the reference is assigned below, so a new expense with a parse
            // error is numbered in the sync-error report.
            if (moveToSyncReport)
            {
                ExpenseReportModel syncErrorReport = reportManager.GetSyncErrorReport();
                expense.ExpenseReportID = syncErrorReport.ID;
            }

            // Unless PlafondIsRaised is set, the effective reimbursable amount always follows the
            // calculated one.
            if (!expense.PlafondIsRaised)
                expense.AmountReimbursableEffective = expense.AmountReimbursableCalculated;

            if (expense.ID == 0)
                expense.Reference = reportManager.GetNextReference((int)expense.ExpenseReportID);

            // Home-to-work distance is deducted once per home leg, floored at zero. 50 with
            // HomeWorkDistance 12, started and returned home, gives 26; 20 would give -4 and
            // becomes 0.
            if (expense.ExpenseType == "Road")
            {
                decimal? miles = expense.MileageDistance;
                if (miles != null)
                {
                    affectedUser = userManager.GetUser(expense.AffectedUserID, true);
                    if (expense.MileageIsStartedFromHome == true)
                    {
                        miles = miles - affectedUser.HomeWorkDistance;
                    }

                    if (expense.MileageIsReturnedToHome == true)
                    {
                        miles = miles - affectedUser.HomeWorkDistance;
                    }

                    if (miles < 0)
                        miles = 0;

                    expense.MileageDistanceDeducted = miles;
                }
                else
                    expense.MileageDistanceDeducted = null;
            }

            // Same guest deduplication as in GetExpense, applied before persisting.
            if (!string.IsNullOrEmpty(expense.MealExternalGuests))
            {
                var guestExternalList = expense.MealExternalGuests.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                var guesteExternalDistinctList = string.Join(", ", guestExternalList.Select(a => a.Trim()).Distinct());
                expense.MealExternalGuests = guesteExternalDistinctList;
            }

            if (!string.IsNullOrEmpty(expense.MealInternalGuests))
            {
                var guestList = expense.MealInternalGuests.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                var guestDistinctList = string.Join(", ", guestList.Select(a => a.Trim()).Distinct());
                expense.MealInternalGuests = guestDistinctList;
            }

            // Old state is read through GetExpense before the provider save, so it may come from
            // the cache; new expenses have no old state.
            if (expense.ID != 0)
            {
                oldExpense = GetExpense(expense.ID);
            }
            else
            {
                oldExpense = null;
            }
            // categs keeps categories already loaded with their limit and axis-limit options; a
            // category missing from it is loaded once and appended.
            if (!categs.Any(c => c.ID == (int)expense.ExpenseCategoryID))
            {
                categs.Add(categoryProvider.GetCategory((int)expense.ExpenseCategoryID, new ExpenseCategoryLoadOptions { LoadLimit = true, LoadAxeLimit = true }));
            }
            var categ = categs.FirstOrDefault(c => c.ID == (int)expense.ExpenseCategoryID);
            // For "Detail" categories the report link moves to DetailExpenseReportID, and the
            // reference assigned above is cleared.
            if (categ?.Type == "Detail")
            {
                if (expense.ExpenseReportID != null)
                {
                    expense.DetailExpenseReportID = expense.ExpenseReportID;
                    expense.ExpenseReportID = null;
                    expense.Reference = String.Empty;
                }
            }
            // Keeps one vehicle field per category type: "Km" keeps MileageVehiculeID, "Fuel"
            // keeps FuelVehiculeID, and other types keep AxeVehiculeID.
            if (categ != null)
            {
                if (categ.Type == "Km")
                {
                    expense.AxeVehiculeID = null;
                    expense.FuelVehiculeID = null;
                }
                else if (categ.Type == "Fuel")
                {
                    expense.AxeVehiculeID = null;
                    expense.MileageVehiculeID = null;
                }
                else
                {
                    expense.FuelVehiculeID = null;
                    expense.MileageVehiculeID = null;
                }
            }
            if (expense.ExpenseDate != null)
            {
                // An expense date equal to default(DateTime) is replaced by CreationDate before
                // saving.
                if (expense.ExpenseDate == null || expense.ExpenseDate == default(DateTime))
                {
                    expense.ExpenseDate = expense.CreationDate;
                }
            }

            // Rules below are recalculated after the expense is persisted.
            expenseProvider.Save(expense);

            // The parent and each child go through the same recalculation.
            List<ExpenseModel> exphs = new List<ExpenseModel>();
            exphs.Add(expense);
            if (expense.Childs != null)
            {
                exphs.AddRange(expense.Childs);
            }

            foreach (var exp in exphs)
            {
                // Only the entry whose ID equals the old expense's ID is compared with the old
                // state; the others count as having no date or category change.
                ExpenseModel oldExph = null;
                if (null != oldExpense &&
                     exp.ID == oldExpense.ID)
                {
                    oldExph = oldExpense;
                }
                bool dateChanged = oldExph != null ? (exp.ExpenseDate != oldExph.ExpenseDate) : false;
                bool categChanged = oldExph != null ? (exp.ExpenseCategoryID != oldExph.ExpenseCategoryID) : false;

                List<ExpenseModel> modifiedExps = new List<ExpenseModel>();
                // After a change, rules also run for the previous key: old date and old category
                // when both changed, old date with the current category, or the current date with
                // the old category. The results are merged into res.
                if (dateChanged)
                {
                    if (categChanged)
                    {
                        modifiedExps.AddRange(calculateRules(exp, oldExph.ExpenseDate, oldExph.ExpenseCategoryID));
                    }
                    else
                    {
                        modifiedExps.AddRange(calculateRules(exp, oldExph.ExpenseDate, exp.ExpenseCategoryID));
                    }
                }
                else if (categChanged)
                {
                    modifiedExps.AddRange(calculateRules(exp, exp.ExpenseDate, oldExph.ExpenseCategoryID));
                }
                res.AddRange(calculateRules(exp, exp.ExpenseDate, exp.ExpenseCategoryID));
                // Old-key results join res only when List.Contains, which uses ExpenseModel's
                // Equals, does not already find them.
                modifiedExps.ForEach(modifiedExp =>
                {
                    if (!res.Contains(modifiedExp))
                        res.Add(modifiedExp);
                });
                // Ensures each saved expense appears in the result even when rule calculation
                // returned nothing for it.
                if (res.All(e => e.ID != exp.ID))
                {
                    res.Add(exp);
                }
            }

            // Moves the saved expense to the front, so callers can rely on res[0] being the
            // expense they passed in.
            res.Remove(expense);
            res.Insert(0, expense);
            // The pending entry the expense came from is deleted once the save has gone through.
            if (expense.ExpensePendingID != null)
            {
                expensePendingProvider.Delete((long)expense.ExpensePendingID);
            }

            return res;
        }

        /// <summary>
        /// Turns each category limit into a Rule appended to rules. Non-alert limits block and use
        /// the category's blocking text. For "Proportional" categories the limit is a percentage:
        /// Amount 80 on a gross of 150 gives AmountMax 120.00 and AmountPercent 0.8. Without an
        /// expense the multiplier is 1, giving 0.80.
        /// </summary>
        static void loadLimits(List<ExpenseCategoryLimitModel> limits, ExpenseCategoryModel categ, ExpenseModel expense, List<Rule> rules, DateTime? controlDate)
        {
            limits.ForEach(l =>
            {
                Rule rule = new Rule();
                rule.AmountMax = l.Amount;
                rule.UniqueID = l.UniqueID;
                rule.Blocking = !l.IsAlert;
                rule.TradCode = rule.Blocking ? categ.LimitBlocText : categ.LimitAlertText;
                rule.Period = l.Period;
                rule.CategoryID = l.ExpenseCategoryID;
                rule.AxeValeurID = l.AxeValeurID;

                if (categ.LimitOrForfeitOrNone == "Proportional")
                {
                    rule.AmountMax = Math.Round(l.Amount / 100 * (expense?.AmountTTC ?? 1), 2, MidpointRounding.AwayFromZero);
                    // Forcing the period to "Expense" makes the switch below bind the proportional
                    // rule to this expense.
                    rule.Period = "Expense";
                    rule.DoNotGenerateMessage = true;
                    rule.AmountPercent = Math.Round(l.Amount / 100, 2, MidpointRounding.AwayFromZero);

                    if (l.MaxProportionalAmount != null)
                    {
                        // The cap rule always blocks, keeps the limit's own period, and its
                        // UniqueID ends in "Max". It is added to rules before the proportional
                        // rule.
                        Rule maxRule = new Rule();
                        maxRule.AmountMax = (decimal)l.MaxProportionalAmount;
                        maxRule.Period = l.Period;
                        maxRule.Blocking = true;
                        maxRule.CategoryID = l.ExpenseCategoryID;
                        maxRule.TradCode = rule.TradCode;
                        maxRule.UniqueID = l.UniqueID + "Max";
                        maxRule.AxeValeurID = l.AxeValeurID;
                        maxRule.AmountPercent = Math.Round(l.Amount / 100, 2, MidpointRounding.AwayFromZero);
                        // Same date windowing as the main rule below, applied to the cap rule.
                        switch (maxRule.Period)
                        {
                            case "Nightly":
                            case "Expense":
                            case "Guest":
                                if (expense?.ExpenseCategoryID == categ.ID)
                                    maxRule.ExpenseID = expense.ID;
                                break;
                            case "Daily":
                                if (!controlDate.HasValue)
                                    break;

                                maxRule.DateMin = controlDate;
                                maxRule.DateMax = controlDate;
                                break;
                            case "Weekly":
                                if (!controlDate.HasValue)
                                    break;

                                maxRule.DateMin = controlDate.Value.StartOfWeek(DayOfWeek.Monday);
                                maxRule.DateMax = maxRule.DateMin.Value.AddDays(6);
                                break;
                            case "Monthly":
                                if (!controlDate.HasValue)
                                    break;

                                maxRule.DateMin = new DateTime(controlDate.Value.Year, controlDate.Value.Date.Month, 1);
                                maxRule.DateMax = new DateTime(controlDate.Value.Year,
                                                               controlDate.Value.Month,
                                                               DateTime.DaysInMonth(controlDate.Value.Year, controlDate.Value.Month));
                                break;
                            case "Yearly":
                                if (controlDate.HasValue)
                                {
                                    maxRule.DateMin = new DateTime(controlDate.Value.Year, 1, 1);
                                    maxRule.DateMax = new DateTime(controlDate.Value.Year, 12, 31);
                                }

                                break;
                        }

                        rules.Add(maxRule);
                    }
                }

                // Per-expense periods bind to the expense only when it belongs to this category.
                // Daily is the control date itself. Weekly runs from StartOfWeek(DayOfWeek.Monday)
                // to six days later. Monthly runs from the 1st to the last day, for example 1 to
                // 29 for a leap-year February. Yearly runs from 1 January to 31 December. A null
                // control date leaves DateMin and DateMax unset.
                switch (rule.Period)
                {
                    case "Nightly":
                    case "Expense":
                    case "Guest":
                        if (expense?.ExpenseCategoryID == categ.ID)
                            rule.ExpenseID = expense.ID;
                        break;
                    case "Daily":
                        if (!controlDate.HasValue)
                            break;
                        rule.DateMin = controlDate;
                        rule.DateMax = controlDate;
                        break;
                    case "Weekly":
                        if (!controlDate.HasValue)
                            break;

                        rule.DateMin = controlDate.Value.StartOfWeek(DayOfWeek.Monday);
                        rule.DateMax = rule.DateMin.Value.AddDays(6);
                        break;
                    case "Monthly":
                        if (!controlDate.HasValue)
                            break;

                        rule.DateMin = new DateTime(controlDate.Value.Year, controlDate.Value.Date.Month, 1);
                        rule.DateMax = new DateTime(controlDate.Value.Year,
                                                    controlDate.Value.Month,
                                                    DateTime.DaysInMonth(controlDate.Value.Year, controlDate.Value.Month));
                        break;
                    case "Yearly":
                        if (controlDate.HasValue)
                        {
                            rule.DateMin = new DateTime(controlDate.Value.Year, 1, 1);
                            rule.DateMax = new DateTime(controlDate.Value.Year, 12, 31);
                        }

                        break;
                }

                rules.Add(rule);
            });
        }
    }
}
