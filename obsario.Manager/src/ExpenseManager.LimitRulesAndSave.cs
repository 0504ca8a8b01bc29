/*
 * Turns expense-category limits and occurrence caps into Rule objects whose date windows bracket a
 * control date. It also loads single expenses for reading and runs the save pipeline.
 * getApplicableLimits picks either the category's own limits or one limit tied to an axis value of
 * the expense, and limitToRules and getMaxOccurenceRule map these to Rules by period. GetExpense
 * reads through cacheService and normalises guest lists and the checker's display name. The save
 * entry points run SaveBusinessLogic first, then saveInternal inside a sync transaction, and
 * onSave and transaction linking only after the commit. SaveBusinessLogic forces same-currency
 * conversion rates to 1, rejects early dates, flags VAT mismatches for web-service calls and turns
 * UnknownParameter validation errors into a boolean.
 */
using obsario.Exceptions;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Provider;
using obsario.SharedConfiguration.Implementations;
using obsario.Validation;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using obsario.common.Helpers;
using obsario.common.Services;
using obsario.common;
using obsario.Attributes;
using System.Security.Cryptography;
using System.Transactions;

namespace obsario.Manager
{
    public partial class ExpenseManager : BaseManager, IExpenseManager
    {
        /// <summary>
        /// Builds the occurrence-count rule from the category's MaxOccurence settings, and a
        /// missing MaxOccurence becomes 0 through GetValueOrDefault. The alert flag decides both
        /// Blocking (an alert does not block) and which text code is used.
        /// </summary>
        private static Rule getMaxOccurenceRule(DateTime? controlDate, ExpenseCategoryModel categ)
        {
            Rule rule = new Rule()
            {
                UniqueID = "MaxOccurence",
                ExpenseCount = categ.MaxOccurence.GetValueOrDefault(),
                Blocking = !categ.MaxOccurenceIsAlert,
                TradCode = categ.MaxOccurenceIsAlert ? categ.MaxOccurenceAlertText : categ.MaxOccurenceBlocText,
                Period = categ.MaxOccurencePeriod,
                CategoryID = categ.ID
            };
            // Period names here are Day, Week, Month and Year. Any other value, null included,
            // leaves DateMin and DateMax null. Week, Month and Year read controlDate.Value, so
            // controlDate must be set for them, while Day copies it as is, null included.
            switch (categ.MaxOccurencePeriod)
            {
                case "Day":
                    rule.DateMin = controlDate;
                    rule.DateMax = controlDate;
                    break;
                case "Week":
                    // DateMin is the Monday-based week start from DateTimeHelper.StartOfWeek and
                    // DateMax is six days later, giving a seven-day window that includes both
                    // ends.
                    rule.DateMin = DateTimeHelper.StartOfWeek(controlDate.Value, DayOfWeek.Monday);
                    rule.DateMax = rule.DateMin.Value.AddDays(6);
                    break;
                case "Month":
                    rule.DateMin = new DateTime(controlDate.Value.Year, controlDate.Value.Month, 1);
                    // DaysInMonth gives the last day, e.g. 29 for February of a leap year and 28
                    // otherwise. Both bounds are at midnight, while the Day case keeps any time
                    // part of controlDate.
                    rule.DateMax = new DateTime(controlDate.Value.Year, controlDate.Value.Month, DateTime.DaysInMonth(controlDate.Value.Year, controlDate.Value.Month));
                    break;
                case "Year":
                    rule.DateMin = new DateTime(controlDate.Value.Year, 1, 1);
                    rule.DateMax = new DateTime(controlDate.Value.Year, 12, 31);
                    break;
            }
            return rule;
        }

        /// <summary>
        /// Retourne la liste des plafonds applicables à la catégorie.
        /// 
        /// Le contexte (si la dépense n'est pas a null) permet d'utiliser un axe spécifique en tant que plafond.
        /// En lecture seule !
        /// </summary>
        /// <param name="categ">The categ.</param>
        /// <param name="expense">The expense.</param>
        /// <param name="companyID">The company identifier.</param>
        /// <returns></returns>
        private List<ExpenseCategoryLimitModel> getApplicableLimits(ExpenseCategoryModel categ, ExpenseModel expense, int? companyID)
        {
            // Each axis value on the expense becomes one SpecificAxeValueData entry, and a null
            // expense or a null axis list gives an empty list.
            var values = expense?.ExpensesAxesValeurs?.Select(v => new SpecificAxeValueData { ExpenseAxeValue = v }).ToList() ?? new List<SpecificAxeValueData>();
            if (expense != null)
            {
                // The expense itself is appended last, so value providers that read from the
                // expense are tried only after every axis value, since getCategoryAxeValueLimit
                // keeps the first non-empty extraction.
                values.Add(new SpecificAxeValueData() { Expense = expense });
            }
            // The category's limits are fetched on every call, even when an axis limit later
            // replaces them.
            var limits = categoryLimitsProvider.GetLimits(categ.ID);
            // Without a company no axis-specific limit is looked for, and the category limits are
            // returned unchanged.
            if (companyID.HasValue)
            {
                var limit = getCategoryAxeValueLimit(categ, companyID.Value, values);
                if (limit != null)
                {
                    // An axis limit wins outright: the result holds only that one limit and none
                    // of the category's own limits.
                    return new List<ExpenseCategoryLimitModel> { limit };
                }
            }
            return limits;
        }

        /// <summary>
        /// Resolves the single limit that applies through the category's limiting axis for this
        /// company, or null when there is none, in which case the caller keeps the category limits.
        /// </summary>
        private ExpenseCategoryLimitModel getCategoryAxeValueLimit(ExpenseCategoryModel categ, int companyID, List<SpecificAxeValueData> values)
        {
            // The limiting axis depends on the category, the company and the LimitOrForfeitOrNone
            // mode, and a null result or a null AxeID ends the search.
            var limitingAxe = categoryLimitsProvider.GetLimitingAxe(categ.ID, companyID, categ.LimitOrForfeitOrNone);
            if (limitingAxe?.AxeID == null)
            {
                return null;
            }
            // Specific axes are matched by a string value that a provider chosen for the axe
            // extracts. Other axes are matched by the AxeValeurID the expense carries for that
            // axis.
            if (limitingAxe.IsSpecific)
            {
                var axe = axeProvider.GetAxe(limitingAxe.AxeID);
                if (axe == null)
                {
                    return null;
                }
                var valueProvider = expenseLimitManager.GetProvider(axe);
                if (valueProvider != null)
                {
                    // Select is lazy, so ExtractValue runs entry by entry only until the first
                    // non-null, non-empty string. Axis-value entries are tried before the expense
                    // entry.
                    var specificAxeValue = values.Select(data => valueProvider.ExtractValue(data)).FirstOrDefault(v => !string.IsNullOrEmpty(v));
                    if (specificAxeValue != null)
                    {
                        // When no provider exists for the axe or nothing is extracted, control
                        // falls through to the final return null.
                        return categoryLimitsProvider.GetSpecificAxeValueLimit(categ.ID, limitingAxe.AxeID, specificAxeValue);
                    }
                }
            }
            else
            {
                // Find returns the first entry whose axis value has the limiting AxeID. The
                // trailing expense-only entry has no ExpenseAxeValue and never matches.
                var value = values.Find(v => v.ExpenseAxeValue?.AxeID == limitingAxe.AxeID);
                // An entry found without an AxeValeurID counts as no match.
                if (value?.ExpenseAxeValue?.AxeValeurID == null)
                {
                    return null;
                }
                return categoryLimitsProvider.GetAxeValueLimit(categ.ID, value.ExpenseAxeValue.AxeValeurID.Value);
            }
            return null;
        }

        /// <summary>
        /// Treats two lists as equal when both are null, or when they have the same count and every
        /// message of the first has a counterpart in the second with the same RuleUniqueID and Type
        /// whose MessageValues contain each of the message's key/value pairs.
        /// </summary>
        private static bool compareMessages(List<ExpenseValidationMessageModel> messages, List<ExpenseValidationMessageModel> messagesToCompare)
        {
            if (messages == null && messagesToCompare == null)
            {
                return true;
            }
            if (messages == null || messagesToCompare == null)
            {
                return false;
            }
            if (messages.Count != messagesToCompare.Count)
            {
                return false;
            }
            foreach (var message in messages)
            {
                // The first counterpart found is used, so when the second list holds duplicate
                // RuleUniqueID/Type pairs the same counterpart can serve several messages.
                var messageCompare = messagesToCompare.FirstOrDefault(m => m.RuleUniqueID == message.RuleUniqueID && m.Type == message.Type);
                if (messageCompare == null)
                {
                    return false;
                }
                foreach (var messageValue in message.MessageValues)
                {
                    // Values are compared one way only, and pairs present in the counterpart but
                    // not in the message are not checked. Example: message values {a=1} against
                    // counterpart values {a=1, b=2} pass.
                    if (messageCompare.MessageValues.FirstOrDefault(cmv => cmv.Key == messageValue.Key && cmv.Value == messageValue.Value) == null)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// An iterator, so none of this runs until the caller enumerates it. It yields the
        /// max-proportional rule first when one applies and then the main rule, giving one or two
        /// rules per limit.
        /// </summary>
        private static IEnumerable<Rule> limitToRules(ExpenseCategoryModel categ, ExpenseModel expense, DateTime? controlDate, ExpenseCategoryLimitModel limit)
        {
            Rule rule = new Rule();
            rule.AmountMax = limit.Amount;
            // AvgAmount holds the limit amount only for the AVG calculation mode and is 0
            // otherwise, while AmountMax always starts as the raw limit amount.
            rule.AvgAmount = limit.CalculationMode == "AVG" ? limit.Amount : 0;
            rule.UniqueID = limit.UniqueID;
            // As with occurrence rules, an alert limit does not block and takes the alert text,
            // while a non-alert limit blocks and takes the blocking text.
            rule.Blocking = !limit.IsAlert;
            rule.TradCode = limit.IsAlert ? categ.LimitAlertText : categ.LimitBlocText;
            rule.Period = limit.Period;
            rule.CategoryID = limit.ExpenseCategoryID;
            rule.AxeValeurID = limit.AxeValeurID;
            rule.CalculationMode = limit.CalculationMode;

            if (categ.LimitOrForfeitOrNone == "Proportional")
            {
                // In proportional mode Amount is a percentage of the expense's AmountTTC, rounded
                // half away from zero to cents. Example: Amount 20 and AmountTTC 150 give 0.2 ×
                // 150 = 30.00. With no expense or a null AmountTTC the multiplier is 1, giving
                // 0.20.
                rule.AmountMax = Math.Round((limit.Amount / 100m) * (expense?.AmountTTC ?? 1), 2, MidpointRounding.AwayFromZero);
                // The proportional rule is bound to the single expense through Period Expense and
                // produces no message of its own.
                rule.Period = "Expense";
                rule.DoNotGenerateMessage = true;
                // AmountPercent keeps the ratio to four decimals, e.g. an Amount of 20 becomes
                // 0.2000.
                rule.AmountPercent = Math.Round((limit.Amount / 100m), 4, MidpointRounding.AwayFromZero);

                if (limit.MaxProportionalAmount != null)
                {
                    // The cap rule is yielded before the main rule is finished. It receives the
                    // rule as it stands here, copies only its TradCode, and works out its own
                    // dates from the limit's own Period rather than from Expense.
                    yield return limitToMaxProportionalRule(categ, expense, controlDate, limit, rule);
                }

            }

            // Every dated case breaks early when controlDate is null, leaving DateMin and DateMax
            // null, and unknown periods leave the rule undated too.
            switch (rule.Period)
            {
                case "Daily":
                    if (controlDate == null)
                    {
                        break;
                    }
                    rule.DateMin = controlDate;
                    rule.DateMax = controlDate;
                    break;
                case "Nightly":
                case "Expense":
                case "Guest":
                    // Nightly, Expense and Guest rules are tied to one expense only when that
                    // expense belongs to this same category; otherwise ExpenseID stays unset.
                    if (expense != null && expense.ExpenseCategoryID == categ.ID)
                    {
                        rule.ExpenseID = expense.ID;
                    }
                    break;
                case "Weekly":
                    if (controlDate == null)
                    {
                        break;
                    }
                    // Uses the same Monday-start, seven-day window as the occurrence rule.
                    rule.DateMin = DateTimeHelper.StartOfWeek(controlDate.Value, DayOfWeek.Monday);
                    rule.DateMax = rule.DateMin.Value.AddDays(6);
                    break;
                case "Monthly":
                    if (controlDate == null)
                    {
                        break;
                    }
                    // Month bounds run from day 1 to DaysInMonth of the control date's month, both
                    // at midnight.
                    rule.DateMin = new DateTime(controlDate.Value.Year, controlDate.Value.Date.Month, 1);
                    rule.DateMax = new DateTime(controlDate.Value.Year, controlDate.Value.Month, DateTime.DaysInMonth(controlDate.Value.Year, controlDate.Value.Month));
                    break;
                case "Yearly":
                    if (controlDate == null)
                    {
                        break;
                    }
                    rule.DateMin = new DateTime(controlDate.Value.Year, 1, 1);
                    rule.DateMax = new DateTime(controlDate.Value.Year, 12, 31);
                    break;
            }

            // The main rule is yielded for every limit, whatever the mode or period.
            yield return rule;
        }

        /// <summary>
        /// Builds the blocking cap that sits on top of a proportional limit. Its AmountMax is the
        /// fixed MaxProportionalAmount, its UniqueID is the limit's UniqueID with Max appended, and
        /// it keeps the limit's Period.
        /// </summary>
        private static Rule limitToMaxProportionalRule(ExpenseCategoryModel categ, ExpenseModel expense, DateTime? controlDate, ExpenseCategoryLimitModel limit, Rule baseRule)
        {
            // MaxProportionalAmount.Value is read here, so this only works when it is set, which
            // limitToRules checks before calling. AmountPercent repeats the base rule's
            // four-decimal ratio.
            var maxRule = new Rule() {
                AmountMax = limit.MaxProportionalAmount.Value,
                Period = limit.Period,
                Blocking = true,
                CategoryID = limit.ExpenseCategoryID,
                TradCode = baseRule.TradCode,
                UniqueID = limit.UniqueID + "Max",
                AxeValeurID = limit.AxeValeurID,
                AmountPercent = Math.Round((limit.Amount / 100m), 4, MidpointRounding.AwayFromZero)
            };

            // Date windows follow the same per-period cases as limitToRules, applied to the
            // limit's own Period, and a null controlDate leaves the cap undated.
            switch (maxRule.Period)
            {
                case "Daily":
                    if (controlDate == null)
                    {
                        break;
                    }
                    maxRule.DateMin = controlDate;
                    maxRule.DateMax = controlDate;
                    break;
                case "Nightly":
                case "Expense":
                case "Guest":
                    if (expense != null && expense.ExpenseCategoryID == categ.ID)
                    {
                        maxRule.ExpenseID = expense.ID;
                    }
                    break;
                case "Weekly":
                    if (controlDate == null)
                    {
                        break;
                    }
                    maxRule.DateMin = DateTimeHelper.StartOfWeek(controlDate.Value, DayOfWeek.Monday);
                    maxRule.DateMax = maxRule.DateMin.Value.AddDays(6);
                    break;
                case "Monthly":
                    if (controlDate == null)
                    {
                        break;
                    }
                    maxRule.DateMin = new DateTime(controlDate.Value.Year, controlDate.Value.Month, 1);
                    maxRule.DateMax = new DateTime(controlDate.Value.Year, controlDate.Value.Month, DateTime.DaysInMonth(controlDate.Value.Year, controlDate.Value.Month));
                    break;
                case "Yearly":
                    if (controlDate != null)
                    {
                        maxRule.DateMin = new DateTime(controlDate.Value.Year, 1, 1);
                        maxRule.DateMax = new DateTime(controlDate.Value.Year, 12, 31);
                    }
                    break;
            }

            return maxRule;
        }

        /// <summary>
        /// Reads one expense by ID through the cache and returns null when the query does not
        /// return exactly one expense.
        /// </summary>
        public ExpenseModel GetExpense(long id)
        {
            // A cached expense is returned as stored, skipping the query and the guest and
            // checker-name normalisation below.
            if (cacheService.Contains<ExpenseModel>(id))
            {
                return cacheService.Get<ExpenseModel>(id,null);
            }
            // Deleted expenses, receipts and metadata are always loaded. Per-diem data is
            // requested only when the expense's category type equals PerDiem ignoring case, and a
            // null type leaves IncludePerDiem null.
            ExpenseQueryOptions options = new ExpenseQueryOptions
            {
                IDs = new List<long> { id },
                IncludeDeleted = true,
                IncludePerDiem = expenseProvider.GetExpenseCategoryType(id)?.Equals("PerDiem", StringComparison.OrdinalIgnoreCase),
                IncludeReceipts = true,
                IncludeMetadatas = true
            };
            List<ExpenseModel> expenseList = expenseProvider.GetExpenses(options);

            // Each expense pre-approved by another gets its mission-order expense attached before
            // the count check, so this runs even when several expenses come back.
            if (expenseList.Any(e => e.ExpensePreApprovedByExpenseID.HasValue))
            {
                foreach (var expense in expenseList.Where(e => e.ExpensePreApprovedByExpenseID.HasValue))
                {
                    expense.ExpensePreApprovedByExpense = expenseProvider.GetExpenseMissionOrder(expense.ExpensePreApprovedByExpenseID.Value, expense.ID);
                }
            }
            if (expenseList.Count == 1)
            {
                ExpenseModel expense = expenseList[0];

                #region MealGuest

                if (!string.IsNullOrEmpty(expense.MealInternalGuests))
                {
                    // Example: "Ann, Bob,Ann" splits into "Ann", " Bob" and "Ann" and is rewritten
                    // as "Ann, Bob". A whitespace-only entry survives RemoveEmptyEntries and is
                    // trimmed to an empty name.
                    string[] internalGuestList = expense.MealInternalGuests.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    // Enlever d'éventuels doublons
                    string internalGuestListNoDuplicateAsString = string.Join(", ", internalGuestList.Select(a => a.Trim()).Distinct());
                    expense.MealInternalGuests = internalGuestListNoDuplicateAsString;
                }

                if (!string.IsNullOrEmpty(expense.MealExternalGuests))
                {
                    string[] externalGuestList = expense.MealExternalGuests.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    // Enlever d'éventuels doublons
                    string externalGuestListNoDuplicateAsString = string.Join(", ", externalGuestList.Select(a => a.Trim()).Distinct());
                    expense.MealExternalGuests = externalGuestListNoDuplicateAsString;
                }
                #endregion

                // Remplacement de CheckUserID par CheckUserName
                if (expense.CheckUserID != null)
                {
                    // Any failure while resolving the name, such as a user lookup that throws, is
                    // swallowed and leaves CheckUserName as loaded.
                    try
                    {
                        // The connected user is answered from memory. Any other checker is looked
                        // up in light form and rendered through a temporary UserModel, so
                        // DisplayName applies the same formatting.
                        if (expense.CheckUserID == connectedUser.ID)
                        {
                            expense.CheckUserName = connectedUser.DisplayName();
                        }
                        else
                        {
                            var checkedUser = userProvider.GetUserLight(expense.CheckUserID.Value);
                            expense.CheckUserName = new UserModel { Mail = checkedUser.Mail, FirstName = checkedUser.FirstName, LastName = checkedUser.LastName }.DisplayName();
                        }
                    }
                    catch { }
                }
                // Hands the normalised expense to the cache through the factory overload of Get.
                // The returned value is not used, and later calls with the same ID take the cached
                // branch above.
                cacheService.Get<ExpenseModel>(expense.ID, () => expense);
                return expense;
            }
            return null;
        }

        /// <summary>
        /// Translates the external unique ID into the numeric ID and goes through the same cached
        /// lookup.
        /// </summary>
        public ExpenseModel GetExpense(string uniqueID)
        {
            var id = expenseProvider.GetExpenseIdFromUniqueId(uniqueID);
            return GetExpense(id);
        }

        public ExpenseDisplayModel GetViewModel(long id)
        {
            var expense = GetExpense(id);
            // epdCache is cleared before every conversion, so nothing left in it from earlier
            // calls is used. The view is built with the connected user's culture and account.
            epdCache.Clear();
            return expenseModelToViewModel(expense, connectedUser.Culture, connectedUser.AccountID, false);
        }

        /// <summary>
        /// Saves with synchronisation. Amounts are clamped for web-service calls, business
        /// validation runs and per-diem variables are detached before anything is written.
        /// </summary>
        [ErrorContextResolver]
        public List<ExpenseModel> Save(ExpenseModel expense)
        {
            ensureAmountValidityFromWebservice(expense);
            bool hasValidationMessages = SaveBusinessLogic(expense);
            _ResetPerDiemVariable(expense);

            List<ExpenseModel> result;
            ExpenseModel oldExpense;
            UserModel checkedUser;

            // saveInternal runs inside the sync transaction, and Commit is reached only when it
            // returns. An exception skips Commit and leaves the using block through Dispose.
            using (var transaction = syncManager.CreateTransaction(expense))
            {
                result = saveInternal(expense, hasValidationMessages, out oldExpense, out checkedUser);
                transaction.Commit();
            }

            // onSave and transaction linking run only after the commit, using the previous state
            // and the checker that saveInternal returned through its out parameters.
            onSave(expense, oldExpense, checkedUser);
            manageTransactionLink(expense, result);
            return result;
        }

        /// <summary>
        /// Runs the same pipeline as Save, with validation and transaction linking awaited.
        /// saveInternal and Commit still run synchronously.
        /// </summary>
        [ErrorContextResolver]
        public async Task<List<ExpenseModel>> SaveAsync(ExpenseModel expense)
        {
            ensureAmountValidityFromWebservice(expense);
            bool hasValidationMessages = await SaveBusinessLogicAsync(expense);
            _ResetPerDiemVariable(expense);

            List<ExpenseModel> result;
            ExpenseModel oldExpense;
            UserModel checkedUser;

            using (var transaction = syncManager.CreateTransaction(expense))
            {
                result = saveInternal(expense, hasValidationMessages, out oldExpense, out checkedUser);
                transaction.Commit();
            }

            onSave(expense, oldExpense, checkedUser);
            await manageTransactionLinkAsync(expense, result);
            return result;
        }

        /// <summary>
        /// Clears PerDiemVariable on each per-diem line before saving. When
        /// ExpensePerDiemVariableAmounts is set only those lines are cleared; otherwise the rates,
        /// deductions and overnights of ExpensePerDiemExpense are each cleared if present.
        /// </summary>
        private static void _ResetPerDiemVariable(ExpenseModel expense)
        {
            // par sécu on suprime ces objets - il est fort à penser que le back réagisse n'importe quoi
            if (expense.ExpensePerDiemVariableAmounts != null)
            {
                foreach(var t in expense.ExpensePerDiemVariableAmounts)
                {
                    t.PerDiemVariable = null;
                }
            }
            else
            {
                if (expense.ExpensePerDiemExpense?.Rates != null)
                {
                    foreach (var t in expense.ExpensePerDiemExpense.Rates)
                    {
                        t.PerDiemVariable = null;
                    }
                }
                if (expense.ExpensePerDiemExpense?.Deductions != null)
                {
                    foreach (var t in expense.ExpensePerDiemExpense.Deductions)
                    {
                        t.PerDiemVariable = null;
                    }
                }
                if (expense.ExpensePerDiemExpense?.Overnights != null)
                {
                    foreach (var t in expense.ExpensePerDiemExpense.Overnights)
                    {
                        t.PerDiemVariable = null;
                    }
                }
            }
        }

        /// <summary>
        /// Applies only to web-service calls. Amounts are capped from above at 9999999999999.99,
        /// negative values are left untouched, and taxes with a negative rate are dropped.
        /// </summary>
        private void ensureAmountValidityFromWebservice(ExpenseModel expense)
        {
            if (context.Platform == obsarioPlatform.WebService)
            {
                if (expense.AmountTTC != null)
                {
                    // Example: an AmountTTC of 10000000000000 is stored as 9999999999999.99, while
                    // 12.50 stays 12.50.
                    expense.AmountTTC = Math.Min(expense.AmountTTC.Value, 9999999999999.99m);
                }
                if (expense.AmountReimbursableCalculated != null)
                {
                    expense.AmountReimbursableCalculated = Math.Min(expense.AmountReimbursableCalculated.Value, 9999999999999.99m);
                }
                if (expense.AmountReimbursableEffective != null)
                {
                    expense.AmountReimbursableEffective = Math.Min(expense.AmountReimbursableEffective.Value, 9999999999999.99m);
                }
                if (expense.OcrAmountTTC != null)
                {
                    expense.OcrAmountTTC = Math.Min(expense.OcrAmountTTC.Value, 9999999999999.99m);
                }
                if (expense.ExpenseTaxes?.Any() == true)
                {
                    // A tax with rate 0 is kept; only rates below zero are removed, and the list
                    // is rebuilt as a new List.
                    expense.ExpenseTaxes = expense.ExpenseTaxes.Where(t => t.Rate >= 0).ToList();
                }
            }
        }

        /// <summary>
        /// Runs the same sequence as Save, but without the sync transaction, the amount clamping
        /// and the per-diem reset.
        /// </summary>
        public List<ExpenseModel> SaveWithoutSync(ExpenseModel expense)
        {
            bool hasValidationMessages = SaveBusinessLogic(expense);
            List<ExpenseModel> result;
            ExpenseModel oldExpense;
            UserModel checkedUser;

            result = saveInternal(expense, hasValidationMessages, out oldExpense, out checkedUser);

            onSave(expense, oldExpense, checkedUser);
            manageTransactionLink(expense, result);
            return result;
        }

        /// <summary>
        /// Prepares and validates an expense before saving. It returns true when validation
        /// reported an unknown parameter, and other validation errors propagate. It may change
        /// conversion rates, AlertVat and ExpenseTaxes on the passed expense.
        /// </summary>
        public bool SaveBusinessLogic(ExpenseModel expense)
        {
            var tauxParDefaut = 1;

            if (!context.IsMobile)
            {
                // Outside mobile, the imputation currency is fetched on a worker thread and waited
                // for, and its result is not used here.
                var getImputCompETUDeviseTask = Task.Run(() => appManager.GetDevise(expense.ImputCompanyDeviseID, false));
                getImputCompETUDeviseTask.Wait();
            }
            // A conversion rate is pinned to 1 whenever the expense currency equals the target
            // currency, whatever rate was sent.
            if (expense.DeviseID == expense.ImputCompanyDeviseID && expense.ImputCompanyDeviseConvRate != tauxParDefaut)
            {
                expense.ImputCompanyDeviseConvRate = tauxParDefaut;
            }
            if (expense.DeviseID == expense.UserDeviseID && expense.UserDeviseConvRate != tauxParDefaut)
            {
                expense.UserDeviseConvRate = tauxParDefaut;
            }
            // On fixe une date minimum pour la date de dépense
            var dateMin = new DateTime(2015, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // A null ExpenseDate passes, and any earlier date throws DateDepenseHorsLimite before
            // validation runs.
            if (expense.ExpenseDate != null && expense.ExpenseDate < dateMin)
            {
                throw new obsarioException(obsarioErrorCode.DateDepenseHorsLimite, "EXPENSE_DATE_MINIMUM_LIMIT");
            }
            if(context.Platform == obsarioPlatform.WebService)
            {
                // Web-service expenses start with AlertVat cleared and a non-null tax list, so the
                // checks below can only set the flag.
                if (expense.ExpenseTaxes == null)
                    expense.ExpenseTaxes = new List<ExpenseTaxeModel>();
                expense.AlertVat = false;
                // Si la catégorie n'autorise pas la récupération partiel ou totale de TVA on ne fait pas le calcul
                var categ = categoryManager.GetCategory(expense.ExpenseCategoryID.GetValueOrDefault());
                // The VAT check runs only when the category exists and either has a fuel-specific
                // recover rate or a non-zero recover rate; otherwise AlertVat stays false.
                if (categ != null && (categ.TaxRecoverRateIsSpecFuel == true || categ.TaxRecoverRate != null && categ.TaxRecoverRate != 0))
                {
                    foreach (var taxe in expense.ExpenseTaxes)
                    {
                        // Any positive tax whose rate is not among the category's tax-type rates
                        // sets the alert, and break only leaves this loop.
                        if (taxe.Amount > 0 && !categ.TaxTypes.Any(tt => tt.Rates.Any(r => r.Rate == taxe.Rate)))
                        {
                            expense.AlertVat = true;
                            break;
                        }
                    }
                    if (expense.AmountTTC > 0 && expense.AlertVat != true)
                    {
                        // Hotel tax and tip are strings. Both dot and comma are replaced by the
                        // current culture's decimal separator before parsing, and a null or
                        // unparsable value counts as 0.
                        var _ht = decimal.TryParse(expense.HotelTaxAmount?.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)?.Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator), out var ht_) ? ht_ : 0;
                        var _tt = decimal.TryParse(expense.TipAmount?.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)?.Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator), out var tt_) ? tt_ : 0;
                        // totTtc is AmountTTC minus hotel tax and then minus tip, floored at 0 at
                        // each step. Example: AmountTTC 120, no hotel tax and tip "2,5" give 120 −
                        // 0 − 2.5 = 117.5.
                        var totTtc = expense.AmountTTC.Value - _ht > 0 ? expense.AmountTTC.Value - _ht : 0;
                        totTtc = totTtc - _tt > 0 ? totTtc - _tt : 0;
                        // On trouve les taxes présentes dans le ticket
                        decimal totalTaxes = 0;
                        decimal deltaTolere = 0;
                        var isUniqueTax = false;
                        // Dans le cas où une seule taxe est saisie et que le montant de cette taxe est le %age du montant totale des achats on ne fait pas de détails
                        if (expense.ExpenseTaxes?.Count == 1 && expense.ExpenseTaxes[0].Rate > 0 && expense.ExpenseTaxes[0].Amount > 0 && 
                            Math.Abs(DecimalHelper.Fix(((totTtc * expense.ExpenseTaxes[0].Rate) / (1 + expense.ExpenseTaxes[0].Rate)), 2) - (expense.ExpenseTaxes[0].Amount)) == 0)
                        {
                            // Example: totTtc 120 and one tax at rate 0.2 give 120 × 0.2 / 1.2 =
                            // 20, so an entered amount of 20 skips the detailed check below.
                            isUniqueTax = true;
                        }

                        if (!isUniqueTax)
                        {
                            #region Calcul détails sur les montants en devise imputation
                            var currency = appManager.GetDevise(expense.DeviseID, false);
                            // Inside this lambda, return only moves on to the next tax, and a tax
                            // that triggers the alert adds nothing to totalTaxes.
                            expense.ExpenseTaxes.ForEach(taxe =>
                            {
                                decimal amount = 0;
                                if (taxe.Rate > 0)
                                {   // TVA connue et libéllée
                                    // The included tax is recomputed from totTtc and the rate, not
                                    // taken from the entered Amount. Example: totTtc 110 and rate
                                    // 0.1 give 110 × 0.1 / 1.1 = 10.
                                    amount = DecimalHelper.Fix((totTtc * taxe.Rate / (taxe.Rate + 1)), 2);
                                }
                                else
                                {
                                    // Erreur de saisie de TVA
                                    expense.AlertVat = true;
                                    return;
                                }
                                // Vérifier que le taux de la taxe fait partie des taux de la catégorie
                                ExpenseTaxeModel expTaxeForRate = expense.ExpenseTaxes?.Find(etm => etm.Rate == taxe.Rate);
                                // Find returns the first tax with the same rate, and that rate is
                                // tested against every rate of the category's tax types.
                                if (expTaxeForRate != null && categ.TaxTypes.Where(tp => tp.Rates.Any(r => r.Rate == expTaxeForRate.Rate))?.Count() == 0)
                                {
                                    expense.AlertVat = true;
                                    return;
                                }


                                #region SI la devise saisie est en erreur 
                                // A null currency raises the alert for each tax that reaches this
                                // check.
                                if (expense.DeviseID == null)
                                {
                                    expense.AlertVat = true;
                                    return;
                                }
                                #endregion
                                totalTaxes += amount;
                            });


                            // With deltaTolere at 0, the two comparisons amount to totTtc and
                            // totalTaxes differing at all, and the alert is set only when
                            // totalTaxes is positive. Example: totTtc 110 with rates 0.2 and 0.1
                            // gives 18.33 + 10 = 28.33, which differs by 81.67 and sets AlertVat.
                            var absTotalTVA = Math.Abs(totTtc - totalTaxes);
                            if ((totTtc > totalTaxes && absTotalTVA > deltaTolere) || (totTtc < totalTaxes && absTotalTVA > deltaTolere))
                            {
                                if (totalTaxes > 0)
                                {
                                    expense.AlertVat = true;
                                }
                            }
                            #endregion
                        }
                    }
                }


            }

            var hasValidationMessages = false;

            try
            {
                // Validate runs on every platform, with false as its second argument.
                businessLogic.Validate(expense, false);
            }
            catch (obsarioException e)
            {
                // Only UnknownParameter becomes a true result, and the save still goes on, passing
                // the flag to saveInternal. Any other obsarioException is rethrown unchanged.
                if (e.ErrorCode == obsarioErrorCode.UnknownParameter)
                {
                    hasValidationMessages = true;
                }
                else
                {
                    throw;
                }
            }

            return hasValidationMessages;
        }
    }
}
