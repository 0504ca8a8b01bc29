/*
 * Works out, for one expense category, the occurrence-count and amount-limit rules that apply
 * around a control date, then re-evaluates every affected expense of the same user against them.
 * The category's settings decide which rules exist, and the widest date span across those rules
 * decides which stored expenses are loaded. Each expense's report is loaded once so that later
 * steps can check whether that expense may still be changed. Rules run in a fixed order, and each
 * one can lower the reimbursable amount and add validation messages. Only the expenses whose
 * calculated reimbursable amount or raised-cap flag changed are returned.
 */
namespace obsario.Manager
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using obsario.Model;
    
    public partial class ExpenseManager
    {
        /// <summary>
        /// Returns the expenses whose reimbursable amount or cap flag changed, or an empty list
        /// when the category has no applicable rule. It mutates the expenses it loads, and
        /// options.Expense, in place: it rewrites their amounts and message lists.
        /// </summary>
        public List<ExpenseModel> CalculateRules(CalculateRuleOptions options)
        {
            // With no control category there is nothing to evaluate, so nothing is loaded.
            if (options.ControlCategory == null)
            {
                return new List<ExpenseModel>();
            }

            // Categories are cached in this.categs, so a category is fetched from the provider
            // only the first time its ID is seen.
            if (!this.categs.Any(c => c.ID == options.ControlCategory.Value))
            {
                this.categs.Add(this.categoryProvider.GetCategory(options.ControlCategory.Value, null));
            }

            var categ = this.categs.First(c => c.ID == options.ControlCategory.Value);

            // A category with neither a limit mode nor an occurrence cap produces no rules, so the
            // method returns early before querying anything.
            if (categ.LimitOrForfeitOrNone == "None" && !categ.MaxOccurenceActivated)
            {
                return new List<ExpenseModel>();
            }

            var rules = new List<Rule>();

            // The occurrence rule is built only when a control date is given, because its period
            // is derived from that date.
            if (categ.MaxOccurenceActivated && options.ControlDate != null)
            {
                var maxOccurencesRules = getMaxOccurenceRule(options.ControlDate, categ);
                rules.Add(maxOccurencesRules);
            }

            // Both the "Limit" and "Proportional" modes turn each applicable limit into one or
            // more rules. These rules are appended after the occurrence rule.
            if (categ.LimitOrForfeitOrNone == "Limit" || categ.LimitOrForfeitOrNone == "Proportional")
            {
                var applicableLimits = this.getApplicableLimits(categ, options.Expense, options.CompanyID);
                var limitsRules = applicableLimits.SelectMany(l => limitToRules(categ, options.Expense, options.ControlDate, l)).ToList();
                rules.AddRange(limitsRules);
            }

            if (!rules.Any())
            {
                // Nothing new to calculate
                return new List<ExpenseModel>();
            }

            var updatedExpenses = new List<ExpenseModel>();

            // Getting expenses
            var query = new ExpenseQueryOptions();

            // The query covers the union of all rule periods: the latest DateMax and the earliest
            // DateMin. For example, a daily rule for 10 March and a monthly rule for March give a
            // query running from 1 March to 31 March.
            if (rules.Any(r => r.DateMax.HasValue))
            {
                query.DateMax = rules.Where(r => r.DateMax.HasValue).Max(r => r.DateMax.Value);
            }

            if (rules.Any(r => r.DateMin.HasValue))
            {
                query.DateMin = rules.Where(r => r.DateMin.HasValue).Min(r => r.DateMin.Value);
            }

            List<ExpenseModel> expenses;
            // Without any DateMin, nothing is read from storage, and only options.Expense, when it
            // is given, takes part.
            if (query.DateMin != null)
            {
                query.CategoryID = options.ControlCategory;
                // The expense's own user takes precedence over the user given in the options.
                query.UserID = options.Expense?.AffectedUserID ?? options.AffectedUserID;
                query.IncludeChilds = true;
                query.IncludePerDiem = false;
                query.IncludeReceipts = false;
                query.IncludeExpensePreApprovedByExpense = false;
                expenses = this.expenseProvider.GetExpenses(query);
            }
            else
            {
                expenses = new List<ExpenseModel>();
            }

            // The expense under control joins the set even when it is new or lies outside the
            // queried range. When a stored copy with the same ID was loaded, that copy is used
            // instead.
            if (options.Expense != null && !expenses.Any(e => e.ID == options.Expense.ID))
            {
                expenses.Add(options.Expense);
            }

            // A new expense has no message list yet; the rules below add theirs to it.
            expenses.ForEach(e => e.Messages ??= new List<ExpenseValidationMessageModel>());

            // The amounts each expense comes in with, to tell at the end which ones the rules changed.
            var initialAmounts = expenses.Distinct().ToDictionary(e => e, e => (e.AmountReimbursableCalculated, e.PlafondIsRaised));

            // Holds one loaded report per distinct report ID, not bare IDs. Expenses without a
            // report contribute nothing to it.
            var expenseReportIds = new List<ExpenseReportModel>();
            expenses.ForEach(e =>
            {
                if (!expenseReportIds.Any(r => r.ID == e.ExpenseReportID) && e.ExpenseReportID != null)
                {
                    // Read as stored now: whether the report can still be modified decides below.
                    var report = this.reportProvider.Get(e.ExpenseReportID.GetValueOrDefault());
                    expenseReportIds.Add(report);
                }
            });

            // Rule order matters because blocking rules lower AmountReimbursableCalculated and
            // later rules read it. The occurrence rule runs first, then IDs ending in "Max", then
            // higher AxeValeurID, then non-blocking before blocking, then rules flagged
            // DoNotGenerateMessage. Last comes the period order: per-expense, then nightly or
            // per-guest, then the others.
            rules = rules.OrderBy(r => r.UniqueID == "MaxOccurence" ? 0 : 1)
                        .ThenBy(r => r.UniqueID.EndsWith("Max") ? 0 : 1)
                        .ThenByDescending(r => r.AxeValeurID.GetValueOrDefault())
                        .ThenBy(r => r.Blocking)
                        .ThenByDescending(r => r.DoNotGenerateMessage)
                        .ThenBy(r => r.Period == "Expense" ? 0 : (r.Period == "Nightly" || r.Period == "Guest" ? 1 : 2))
                        .ToList();

            // True only when a blocking per-expense limit and a blocking period-level limit are
            // both present. The occurrence rule is ignored on both sides.
            var isResetAtExpenseLevelExist = rules.Any(r => r.Period == "Expense" && r.Blocking && r.UniqueID != "MaxOccurence") && rules.Any(r => r.Period != "Expense" && r.Blocking && r.UniqueID != "MaxOccurence");
            // The first blocking cumulative rule in sorted order, excluding per-expense, nightly
            // and per-guest periods. Its period marks the expenses whose amounts are recomputed
            // from scratch.
            var resetRule = rules.FirstOrDefault(r => r.UniqueID != "MaxOccurence" && r.Period != "Expense" && r.Blocking && r.Period != "Nightly" && r.Period != "Guest");

            List<ExpenseModel> expensesToModify;
            // Without such a rule, only the expense under control is reset. With no expense given,
            // nothing is reset.
            if (resetRule != null)
            {
                expensesToModify = expenses.Where(e =>
                                                        e.Deleted == null &&
                                                        ((e.ExpenseDate >= resetRule.DateMin &&
                                                        e.ExpenseDate <= resetRule.DateMax &&
                                                        e.ExpenseCategoryID == resetRule.CategoryID)
                                                        || e.ID == resetRule.ExpenseID)).ToList();
            }
            else if (options.Expense != null)
            {
                expensesToModify = expenses.Where(e => e.ID == options.Expense.ID).ToList();
            }
            else
            {
                expensesToModify = new List<ExpenseModel>();
            }

            foreach (var expense in expensesToModify)
            {
                var report = expenseReportIds.FirstOrDefault(r => r.ID == expense.ExpenseReportID.GetValueOrDefault());
                // Only expenses whose report passes canModifyExpense get their amounts restored to
                // AmountTTC. The others keep the values they already have, and the rules below
                // build on those.
                if (this.canModifyExpense(report))
                {
                    expense.AmountReimbursableCalculated = expense.AmountTTC;
                    expense.AmountReimbursableEffective = expense.AmountTTC;
                    expense.PlafondIsRaised = false;
                }
            }

            // When the controlled expense sits in a report that cannot be modified, its stored
            // messages are reloaded. Those tied to an item-rule cap period are then dropped, and
            // the rules below may add them again.
            List<ExpenseValidationMessageModel> expensePreviousMessages = null;

            // Storing potential former messages for this Expense
            if (options.Expense != null && options.Expense.Deleted == null)
            {
                var report = expenseReportIds.FirstOrDefault(r => r.ID == options.Expense.ExpenseReportID.GetValueOrDefault());
                if (!this.canModifyExpense(report))
                {
                    var expense = expenses.FirstOrDefault(e => e.ID == options.Expense.ID);
                    expensePreviousMessages = this.expenseProvider.GetExpenseValidationMessages(options.Expense);
                    // This may be the loaded copy of the expense rather than options.Expense,
                    // since only one instance per ID is kept in the list.
                    expense.Messages = expensePreviousMessages.ToList();

                    expense.Messages.RemoveAll(m => m.MessageValues.Any(v => v.Key == "CapPeriod" && Rule.ItemRules.Any(
                        i => EvaluateLimitPeriodName(i) == v.Value)));
                }
            }

            foreach (var rule in rules)
            {
                List<ExpenseModel> periodExpense;

                // A blocking per-expense limit that competes with a blocking cumulative limit is
                // checked over the cumulative rule's period, so both limits look at the same set
                // of expenses. Here resetLimitRule, unlike resetRule, can be a nightly or
                // per-guest rule.
                if (isResetAtExpenseLevelExist && rule.Blocking && rule.Period == "Expense" && rule.UniqueID != "MaxOccurence")
                {
                    // Autorise soit la limite adhoc, mais alors il faut annuler toutes les autres limites cumul sur la periode.
                    // Soit la limite cumul, et cette limite adhoc est bloquée sur la periode.
                    //
                    // La limite adhoc est bloquante sur une periode cumul et la limite cumul est bloquante sur 
                    // une periode adhoc: on ne permet pas les 2. Il faut qu'une des 2 soit bloquantes.
                    // Si les 2 sont bloquantes, alors on neutralise la plus tard de maniere a avoir le droit à la premiere.
                    // La neutralisation (ou reset) se fait au niveau de l'ensemble de la période des autres limites

                    var resetLimitRule = rules.FirstOrDefault(r => r.UniqueID != "MaxOccurence" && r.Period != "Expense" && r.Blocking);

                    if (resetLimitRule != null)
                    {
                        periodExpense = expenses
                        .Where(e =>
                        {
                            // Deleted expenses are excluded by date and category, but the next
                            // branch still admits the rule's own expense ID whatever its deletion
                            // state.
                            if (e.Deleted == null
                                    &&
                                    (
                                        (e.ExpenseDate >= resetLimitRule.DateMin
                                        && e.ExpenseDate <= resetLimitRule.DateMax
                                        && e.ExpenseCategoryID == rule.CategoryID)
                                        ||
                                        (e.ID == resetLimitRule.ExpenseID)
                                    ))
                            {
                                return true;
                            }
                            else
                            {
                                return e.ID == resetLimitRule.ExpenseID;
                            }
                        })
                        .OrderByDescending(e => expenseReportIds.FirstOrDefault(r => r.ID == e.ExpenseReportID)?.GetActualStatus() ?? StatusCode.None)
                        .ThenBy(e => e.ExpenseDate)
                       .ThenBy(e => e.ReferenceToInt())
                       .ToList();
                    }
                    else
                    {
                        // No blocking cumulative rule exists, so this per-expense rule checks no
                        // expense.
                        periodExpense = new List<ExpenseModel>();
                    }
                }
                else
                {
                    // Because && binds tighter than ||, the rule's own expense is included even
                    // when deleted or outside the period. The ordering puts expenses in
                    // higher-status reports first, then earlier dates, then lower references, and
                    // that order decides which expenses use up a cumulative limit first.
                    periodExpense = expenses
                    .Where(e => e.Deleted == null
                        && e.ExpenseDate >= rule.DateMin
                        && e.ExpenseDate <= rule.DateMax
                        && e.ExpenseCategoryID == rule.CategoryID || e.ID == rule.ExpenseID)
                    .OrderByDescending(e => expenseReportIds.FirstOrDefault(r => r.ID == e.ExpenseReportID)?.GetActualStatus() ?? StatusCode.None)
                    .ThenBy(e => e.ExpenseDate)
                    .ThenBy(e => e.ReferenceToInt()).ToList();
                }

                // The running total and the occurrence count restart for every rule.
                var periodTotalAmount = 0m;
                var count = 0;

                // For period rules, an expense marked not reimbursable stays in the period only if
                // its payment method is flagged IsPro. A null IsReimbursable counts as
                // reimbursable. For example, a non-reimbursable expense with no recorded payment
                // method is removed.
                if (rule.IsByPeriod)
                {
                    var exIds = periodExpense.Where(ex => !ex.IsReimbursable.GetValueOrDefault(true)).Select(ex => ex.ID).ToList();

                    if (exIds.Count > 0)
                    {
                        var paymentMethodes = this.expenseProvider.GetExpensesPaymentMethod(exIds);

                        foreach (var idExpense in exIds)
                        {
                            if (paymentMethodes.Any(pm => pm.Key == idExpense))
                            {
                                if (paymentMethodes.First(pm => pm.Key == idExpense).Value.IsPro)
                                {
                                    continue;
                                }
                            }

                            periodExpense.RemoveAll(e => e.ID == idExpense);
                        }
                    }
                }

                foreach (var expense in periodExpense)
                {
                    // A missing report ID is looked up as 0, which finds nothing and passes a null
                    // report to canModifyExpense.
                    var expenseReport = expenseReportIds.FirstOrDefault(r => r.ID == (expense.ExpenseReportID ?? 0));
                    var isCurrentExpense = expense.ID == options.Expense?.ID;

                    // Suppression des messages pour cette règle tous niveaux confondus
                    if (this.canModifyExpense(expenseReport))
                        expense.Messages.RemoveAll(m => rule.UniqueID == m.RuleUniqueID);
                   
                    // Every expense in the period increments the count, including locked ones.
                    // Only modifiable ones beyond the cap get a message. With ExpenseCount 3, the
                    // fourth and later expenses in the sorted order are flagged.
                    if (rule.UniqueID == "MaxOccurence")
                    {
                        // Maximum Occurences
                        count++;

                        // le calcul du message d'alerte ne se fait que pour les notes de frais à l'état "saisie"
                        if (this.canModifyExpense(expenseReport) && count > rule.ExpenseCount)
                        {
                            var message = new ExpenseValidationMessageModel()
                            {
                                CategoryTradCode = categ.TradCode,
                                RuleUniqueID = rule.UniqueID,
                                ExpenseID = expense.ID,
                                Type = rule.Blocking ? "Blocking" : "Alert",
                                TradCode = rule.TradCode,
                            };

                            message.MessageValues = new List<ExpenseValidationMessageValueModel>();

                            message.MessageValues.Add(new ExpenseValidationMessageValueModel()
                            {
                                Key = "MaxOccurences",
                                Value = rule.ExpenseCount.ToString()
                            });

                            message.MessageValues.Add(new ExpenseValidationMessageValueModel()
                            {
                                Key = "MaxOccurencesPeriod",
                                IsTradCode = true,
                                Value = rule.Period.ToUpper()
                            });

                            expense.Messages.Add(message);
                        }
                    }
                    else
                    {
                        // Expenses without AmountTTC neither add to the period total nor get
                        // capped.
                        if (expense.AmountTTC != null)
                        {
                            var panPercent = 1M;

                            // In proportional mode, a non-Max rule's cap is recomputed per expense
                            // as a share of that expense. For example, 80.00 at rate 1 with
                            // AmountPercent 0.5 gives AmountMax 40.00. The rule object is changed,
                            // so the message below reports this value.
                            if (categ.LimitOrForfeitOrNone == "Proportional" && !rule.UniqueID.EndsWith("Max"))
                            {
                                rule.AmountMax = Math.Round((expense.AmountTTC.GetValueOrDefault() * (expense.ImputCompanyDeviseConvRate.GetValueOrDefault(1)) * rule.AmountPercent), 2, MidpointRounding.AwayFromZero);
                            }

                            // For Max rules in proportional mode, the share is applied to the
                            // amount counted against the cap instead. This happens only when the
                            // expense can be modified, or when it is the controlled expense under
                            // a per-item rule.
                            if (categ.LimitOrForfeitOrNone == "Proportional" && rule.UniqueID.EndsWith("Max"))
                            {
                                // Taux partage des frais doit être appliqué au plafond que si il est appliqué au montant en limite
                                if (this.canModifyExpense(expenseReport) || (isCurrentExpense && rule.IsByItem))
                                {
                                    panPercent = rule.AmountPercent;
                                }
                            }

                            // In average mode, the cap grows with the number of expenses left in
                            // the period. For example, AvgAmount 25 over 4 expenses allows 100.
                            if (categ.LimitOrForfeitOrNone == "Limit" && rule.CalculationMode == "AVG")
                            {
                                rule.AmountMax = rule.AvgAmount * periodExpense.Count;
                            }

                            // The nightly cap is multiplied by the number of hotel nights. A value
                            // that does not parse leaves 0, because TryParse writes 0 on failure.
                            var amountNights = 1;
                            if (rule.Period == "Nightly" && !string.IsNullOrEmpty(expense.HotelNights))
                            {
                                int.TryParse(expense.HotelNights, out amountNights);
                            }

                            // The per-guest multiplier is 1 plus the non-blank comma-separated
                            // names. For example, "A, B" external and "C" internal give 4. With
                            // both lists empty it stays 1.
                            if (rule.Period == "Guest")
                            {
                                if (!string.IsNullOrEmpty(expense.MealExternalGuests) || !string.IsNullOrEmpty(expense.MealInternalGuests))
                                {
                                    int extGuests = 1;

                                    if (!string.IsNullOrEmpty(expense.MealExternalGuests))
                                    {
                                        extGuests += expense.MealExternalGuests.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).Count(t => !string.IsNullOrEmpty(t.Trim()));
                                    }

                                    if (!string.IsNullOrEmpty(expense.MealInternalGuests))
                                    {
                                        extGuests += expense.MealInternalGuests.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).Count(t => !string.IsNullOrEmpty(t.Trim()));
                                    }

                                    amountNights = extGuests;
                                }
                            }

                            // Blocking rules measure what is still reimbursable after earlier
                            // rules. Non-blocking rules, and the controlled expense under a
                            // per-item rule in a locked report, measure the full AmountTTC.
                            var useReimbursableInsteadOfAmountTTC = true;
                            if (!rule.Blocking || (!this.canModifyExpense(expenseReport) && rule.IsByItem && isCurrentExpense))
                            {
                                useReimbursableInsteadOfAmountTTC = false;
                            }

                            var baseAmount = useReimbursableInsteadOfAmountTTC ? expense.AmountReimbursableCalculated.Value : expense.AmountTTC.Value;
                            // The amount is converted with the company conversion rate and scaled
                            // by the proportional share, then rounded to cents, so totals are
                            // compared in the company currency.
                            var amount = baseAmount * expense.ImputCompanyDeviseConvRate.Value * panPercent;
                            amount = Math.Round(amount, 2, MidpointRounding.AwayFromZero);

                            // Maximum par dépense
                            if (rule.Period == "Expense" && rule.UniqueID != "MaxOccurence")
                            {
                                // On prend que le montant de la dépense, car cette règle a un comportement bloquant différent au niveau de la dépense
                                periodTotalAmount = amount;
                            }
                            else
                            {
                                // Cumulative periods add up in the sorted order, so each expense
                                // is tested against everything before it plus itself.
                                periodTotalAmount += amount;
                            }

                            // Locked expenses still add to the running total above, but are capped
                            // and messaged here only when they are the controlled expense under a
                            // non-period rule.
                            if (this.canModifyExpense(expenseReport) || (!rule.IsByPeriod && options.Expense != null && expense.ID == options.Expense.ID))
                            {
                                // For example, a nightly cap of 90 over 3 nights allows 270.
                                var periodMaxAmount = rule.AmountMax * amountNights;

                                // The limit counts as exceeded only when both the rounded and the
                                // truncated total are above it. For example, a total of 100.006
                                // against 100.00 rounds to 100.01 but truncates to 100.00, so it
                                // passes.
                                if (!(Math.Round(periodTotalAmount, 2, MidpointRounding.AwayFromZero) <= periodMaxAmount)
                                        && !(Math.Truncate(periodTotalAmount * 100) / 100 <= periodMaxAmount))
                                {
                                    if (rule.Blocking)
                                    {
                                        // In blocking case, the amount is capped to the limit
                                        var amountToReimburse = Math.Round((periodTotalAmount - amount - periodMaxAmount) / expense.ImputCompanyDeviseConvRate.Value, 2, MidpointRounding.AwayFromZero);

                                        if (amountToReimburse > 0)
                                            amountToReimburse = 0;
                                        else
                                            amountToReimburse = amountToReimburse * -1;

                                        // The amount is only ever lowered, so a stricter earlier
                                        // rule is never loosened by a later one.
                                        if (amountToReimburse < expense.AmountReimbursableCalculated)
                                        {
                                            expense.AmountReimbursableCalculated = amountToReimburse;
                                            expense.AmountReimbursableEffective = amountToReimburse;
                                            // Raison consistency
                                            expense.PlafondIsRaised = false;
                                        }
                                    }

                                    // Non-blocking rules still produce an "Alert" message, while
                                    // blocking ones are typed "Limit".
                                    if (!rule.DoNotGenerateMessage)
                                    {
                                        var message = new ExpenseValidationMessageModel()
                                        {
                                            CategoryTradCode = categ.TradCode,
                                            RuleUniqueID = rule.UniqueID,
                                            ExpenseID = expense.ID,
                                            Type = rule.Blocking ? "Limit" : "Alert",
                                            TradCode = rule.TradCode,
                                        };

                                        message.MessageValues = new List<ExpenseValidationMessageValueModel>
                                        {
                                            new ExpenseValidationMessageValueModel()
                                            {
                                                // Average mode reports the per-expense average, not
                                                // the multiplied cap, while other modes report
                                                // AmountMax as it stands for this expense.
                                                Key = rule.CalculationMode == "AVG" ? "AvgAmount" : "MaxAmount",
                                                Value = rule.CalculationMode == "AVG" ? rule.AvgAmount.ToString() : rule.AmountMax.ToString()
                                            },
                                        };

                                        // The limit is shown in the currency of the company the
                                        // expense is charged to.
                                        message.MessageValues.Add(new ExpenseValidationMessageValueModel()
                                        {
                                            Key = "LimitCurrency",
                                            Value = this.appManager.GetDevise(expense.ImputCompanyDeviseID, false).Sigle
                                        });

                                        // A period name outside the switch leaves an empty value.
                                        var period = string.Empty;

                                        switch (rule.Period)
                                        {
                                            case "Expense": period = "PER_EXPENSE"; break;
                                            case "Nightly": period = "NIGHTLY"; break;
                                            case "Guest": period = "PER_GUEST"; break;
                                            case "Monthly": period = "MONTH"; break;
                                            case "Daily": period = "DAY"; break;
                                            case "Weekly": period = "WEEK"; break;
                                            case "Yearly": period = "YEAR"; break;
                                        }

                                        // This is the same key that, for locked expenses, the
                                        // earlier step matches to drop stored item-rule messages.
                                        message.MessageValues.Add(new ExpenseValidationMessageValueModel()
                                        {
                                            Key = "CapPeriod",
                                            IsTradCode = true,
                                            Value = period
                                        });

                                        expense.Messages.Add(message);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // On recupere les dépenses modifiées qui proviennent d'un calcul de plafond de dépense (elles ont déjà toutes leurs infos)
            expenses.ForEach(e =>
            {
                // Tuples compare element by element against the values recorded on entry. An
                // expense that only gained or lost messages is therefore not returned.
                if (initialAmounts[e] != (e.AmountReimbursableCalculated, e.PlafondIsRaised))
                {
                    updatedExpenses.Add(e);
                }
            });

            return updatedExpenses;
        }
    }
}
