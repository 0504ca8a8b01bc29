/*
 * Handles four jobs on expenses: mailing the affected user when someone else edits or adds an
 * expense in a report past draft, deleting expenses and recalculating rules, passing kilometre,
 * typeahead and analytics queries through to the expense provider, and bank reconciliation.
 * Reconciliation takes two calls: GetBankReconsiliationModel loads a user's expenses and
 * transactions for a date range, and MakeReconsiliation pairs them. MakeReconsiliation applies
 * match rules from strictest to loosest, and each rule removes what it matched from the model's
 * lists so later rules see only leftovers. It then sets warnings on each pair and appends the
 * leftovers as unmatched.
 */
using ZendaNoFramework;
using obsario.Attributes;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Provider;
using obsario.Validation;
using obsario.common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;

namespace obsario.Manager
{

    public partial class ExpenseManager : BaseManager, IExpenseManager, In2fManager
    {
        /// <summary>
        /// None of the InjectField fields is assigned in this code, so they must be set before any
        /// method here runs.
        /// </summary>
        [InjectField] private IExpenseProvider expenseProvider;
        [InjectField] private IReportProvider reportProvider;
        [InjectField] private ICategoryProvider categoryProvider;

        [InjectField] private In2fContext context;
        [InjectField] private IAppManager appManager;
        [InjectField] private IReportManager reportManager;
        [InjectField] private IUserManager userManager;
        [InjectField] private ConnectedUser connectedUser;
        [InjectField] private ISyncManager syncManager;
        [InjectField] private BusinessLogic businessLogic;

        #region EDIT

        /// <summary>
        /// Has two independent branches: an edit (oldExpense set), which mails only on web and for
        /// corporate account types, and a create (oldExpense null). Both skip expenses owned by the
        /// connected user. affectedUser may be passed as null and is loaded only once a mail may be
        /// needed.
        /// </summary>
        private void onSave(ExpenseModel expense, ExpenseModel oldExpense, UserModel affectedUser)
        {
            if (context.IsWeb && expense.AffectedUserID != connectedUser.ID && oldExpense != null)
            {
                var account = this.appManager.GetAccount(this.connectedUser.AccountID);

                if(account.Type == "Corporate" || account.Type == "AdvancedCorporate")
                {
                    // The report used here is the one the expense belonged to before the edit;
                    // .Value throws if the old expense had no report ID.
                    var report = reportManager.Get(oldExpense.ExpenseReportID.Value);
                    var oldReportName = string.Empty;

                    // Edits to reports still in Draft send no mail and trigger no rejection.
                    if (report.GetActualStatus() > ExpenseReportStatus.Draft)
                    {
                        if (affectedUser == null)
                        {
                            affectedUser = userManager.GetUser(expense.AffectedUserID, true);
                        }

                        if (affectedUser.GetParameter(UserParameters.EmailWhenExpenseIsModified) == "true")
                        {
                            // The currency symbol is null when no currency matches. newDevise
                            // reuses the old symbol unless the currency changed, which avoids a
                            // second lookup.
                            var oldDevise = this.appManager.Devises.FirstOrDefault(d => d.ID == oldExpense.DeviseID)?.Sigle;
                            var newDevise = oldDevise;

                            if (oldExpense.DeviseID != expense.DeviseID)
                            {
                                newDevise = this.appManager.Devises.FirstOrDefault(d => d.ID == expense.DeviseID)?.Sigle;
                            }

                            // Each tuple is a field code, its old value and its new value, as
                            // displayed in the mail.
                            var changedField = new List<Tuple<string, string, string>>();

                            // A currency change alone also adds this row, so the mail shows the
                            // same amount formatted in both currencies.
                            if (oldExpense.AmountTTC != expense.AmountTTC || oldExpense.DeviseID != expense.DeviseID)
                            {
                                //Money
                                changedField.Add(new Tuple<string, string, string>("EXPENSE_AMOUNT_TAX_INCLUDED", context.FormatAmount(affectedUser, oldExpense.AmountTTC, oldDevise), context.FormatAmount(affectedUser, expense.AmountTTC, newDevise)));
                            }
                            if (oldExpense.AmountReimbursableEffective != expense.AmountReimbursableEffective)
                            {
                                //Money
                                changedField.Add(new Tuple<string, string, string>("EXPENSE_AMOUNT_REIMBURSED", context.FormatAmount(affectedUser, oldExpense.AmountReimbursableEffective, oldDevise), context.FormatAmount(affectedUser, expense.AmountReimbursableEffective, newDevise)));
                            }

                            // A null IsReimbursable counts as reimbursable ("YES"), both here and
                            // in the create branch.
                            if (oldExpense.IsReimbursable != expense.IsReimbursable)
                            {
                                //bool
                                changedField.Add(new Tuple<string, string, string>("EXPENSE_REIMBURSABLE", this.appManager.Translate(oldExpense.IsReimbursable.GetValueOrDefault(true) ? "YES" : "NO", affectedUser.Culture), this.appManager.Translate(expense.IsReimbursable.GetValueOrDefault(true) ? "YES" : "NO", affectedUser.Culture)));
                            }
                            // After this block oldReportName holds the name of the report the
                            // expense now belongs to. The row lists the original report's name
                            // first, then that name. A non-empty oldReportName is also what marks
                            // a move for the check below.
                            if (oldExpense.ExpenseReportID != expense.ExpenseReportID)
                            {
                                //string
                                oldReportName =this.reportManager.Get(expense.ExpenseReportID.Value).Name;
                                changedField.Add(new Tuple<string, string, string>("EXPENSE_REPORT", report.Name, oldReportName));
                            }

                            if (changedField.Any())
                            {
                                var mailService = base.DC.Resolve<Services.IMailService>();
                                mailService.SendExpenseModified(affectedUser.Mail, affectedUser.Culture,
                                    expense.Reference + " - " + appManager.Translate(this.categoryProvider.GetCategory(expense.ExpenseCategoryID.Value).TradCode, affectedUser.Culture), report.Name,
                                    connectedUser.DisplayName(), connectedUser.Mail, changedField);
                            }

                            // If moving this expense left the original report with no expenses,
                            // that report is rejected. The message is formatted with the
                            // destination report's name, then the original's. This check sits
                            // inside the mail-preference branch, so it only runs when the user's
                            // parameter is "true".
                            if (expenseProvider.CountExpenses(new ExpenseQueryOptions() { ReportID = report.ID }) == 0 &&
                                !string.IsNullOrEmpty(oldReportName))
                            {
                                // The rejection is stamped with the local server time and a new
                                // GUID from the context.
                                reportProvider.Reject(report.ID,
                                    string.Format(appManager.Translate("EXPENSE_REPORT_REJECTED_NO_EXPENSE",
                                        affectedUser.Culture), oldReportName, report.Name), DateTime.Now,
                                    context.NewGuid());
                            }
                        }
                    }
                }
            }

            // Runs for any context and account type, unlike the edit branch. ExpenseReportID.Value
            // throws when a new expense has no report.
            if (oldExpense == null && expense.AffectedUserID != connectedUser.ID)
            {
                var report = reportManager.Get(expense.ExpenseReportID.Value);
                
                if (report.GetActualStatus() > ExpenseReportStatus.Draft)
                {
                    if (affectedUser == null)
                    {
                        affectedUser = userManager.GetUser(expense.AffectedUserID, true);
                    }
                    var newDevise = this.appManager.Devises.FirstOrDefault(d => d.ID == expense.DeviseID)?.Sigle;
                    // If no date format matches, ToString(null) falls back to DateTime's general
                    // format.
                    var newDateFormat = this.appManager.DateFormats.FirstOrDefault(df => df.ID == affectedUser.DateFormatID)?.FormatLong;
                    // In the create mail, tuples carry only a field code and a value, because
                    // there is no old value.
                    var changedField = new List<Tuple<string, string>>();
                    changedField.Add(new Tuple<string, string>("DATE", expense.ExpenseDate.HasValue ? expense.ExpenseDate.GetValueOrDefault().ToString(newDateFormat) : null));

                    if (!String.IsNullOrWhiteSpace(expense.Description))
                    {
                        changedField.Add(new Tuple<string,string>("EXPENSE_DESCRIPTION", expense.Description));
                    }

                    changedField.Add(new Tuple<string, string>("EXPENSE_AMOUNT_TAX_INCLUDED", context.FormatAmount(affectedUser, expense.AmountTTC, newDevise)));
                    changedField.Add(new Tuple<string, string>("EXPENSE_COMMENT", expense.Comment));

                    // Reports of master type "MissionOrders" leave out the reimbursable row.
                    if (report.ReportMasterType != "MissionOrders")
                    {
                        changedField.Add(new Tuple<string, string>("EXPENSE_REIMBURSABLE", this.appManager.Translate(expense.IsReimbursable.GetValueOrDefault(true) ? "YES" : "NO", affectedUser.Culture)));
                    }
                    
                    var categoryManager = base.DC.Resolve<ICategoryManager>();
                    // This Translate call passes no culture, unlike the other calls in this
                    // method.
                    var changedCategory = this.appManager.Translate(categoryManager.GetCategory(expense.ExpenseCategoryID.Value)?.TradCode);
                    changedField.Add(new Tuple<string, string>("EXPENSE_CATEGORY", changedCategory));

                    var mailService = base.DC.Resolve<Services.IMailService>();
                    mailService.SendExpenseCreatedInValidation(affectedUser.Mail, affectedUser.Culture, report.Name,
                        connectedUser.DisplayName(), connectedUser.Mail, changedField, report.ReportMasterType);
                }
            } 
        }

        #endregion EDIT

        #region DELETE

        /// <summary>
        /// Validation runs before the sync transaction opens, so a rejected delete never starts
        /// one. If deleteInternal throws, Commit is never reached.
        /// </summary>
        [ErrorContextResolver]
        public List<ExpenseModel> Delete(ExpenseIDModel expense)
        {
            var exp = deleteBusinessLogic(expense);

            List<ExpenseModel> kmExpenses = new List<ExpenseModel>();

            using (var trans = this.syncManager.CreateTransaction(expense))
            {
                kmExpenses = this.deleteInternal(expense, exp);
                trans.Commit();
            }
            return kmExpenses;
        }

        /// <summary>
        /// Runs the same validation and removal as Delete, but with no sync transaction around
        /// them.
        /// </summary>
        public List<ExpenseModel> DeleteWithoutSync(ExpenseIDModel expense)
        {
            var exp = deleteBusinessLogic(expense);
            return deleteInternal(expense, exp);
        }

        /// <summary>
        /// Loads the expense by ID and validates it with the second argument true. Any validation
        /// failure surfaces here, before anything is deleted.
        /// </summary>
        private ExpenseModel deleteBusinessLogic(ExpenseIDModel expense)
        {
            var exp = GetExpense(expense.ID);
            businessLogic.Validate(exp, true);
            return exp;
        }

        private List<ExpenseModel> deleteInternal(ExpenseIDModel expense, ExpenseModel exp)
        {

            List<ExpenseModel> kmExpenses = new List<ExpenseModel>();
            // When no expense was found, nothing is deleted and an empty list is returned.
            if (exp != null)
            {
                this.expenseProvider.Delete(expense.ID);

                // calculateRules receives null for the expense plus the deleted expense's date,
                // category and user. The expenses it returns go back to the caller.
                kmExpenses.AddRange(this.calculateRules(null, exp.ExpenseDate, exp.ExpenseCategoryID, exp.AffectedUserID));
            }

            return kmExpenses;
        }

        #endregion DELETE

        #region KM

        /// <summary>
        /// Pass-through to the provider; skipExpenseID is forwarded unchanged.
        /// </summary>
        public int? GetKmSinceLastRefill(long vehicleID, DateTime date, long skipExpenseID)
        {
            return expenseProvider.GetKmDoneSinceLastRefill(vehicleID, date, skipExpenseID);
        }

        public decimal? GetDistanceDone(int vehicleID, DateTime dt, int userID, long? skipExpenseID = null)
        {
            return expenseProvider.GetDistanceDone(vehicleID, dt, userID, skipExpenseID);
        }

        #endregion KM

        #region Typeahead

        /// <summary>
        /// The predicate is lower-cased before querying, so a null predicate throws
        /// NullReferenceException here.
        /// </summary>
        public List<string> GetTypeahead(string prop, string predicate)
        {
            return expenseProvider.GetTypeahead(prop, predicate.ToLower());
        }

        #endregion Typeahead

        #region Analytics

        /// <summary>
        /// The analytics methods below pass their arguments to the expense provider unchanged.
        /// </summary>
        public List<AnalyticValue> GetCategoryAnalytics(DateTime from, DateTime to, string reportMasterType)
        {
            return expenseProvider.GetCategoryAnalytics(from, to, reportMasterType);
        }

        public List<AnalyticValue> GetAmountsByMonth(DateTime from, DateTime to, string reportMasterType)
        {
            return expenseProvider.GetAmountsByMonth(from, to, reportMasterType);
        }

        public AnalyticValue SumExpenses(ExpenseQueryOptions options)
        {
            return expenseProvider.SumExpenses(options);
        }

        #endregion Analytics

        #region Reconciliation

        /// <summary>
        /// Gathers the input for MakeReconsiliation. The payment method account IDs travel in the
        /// model, but MakeReconsiliation never reads them.
        /// </summary>
        public BankReconsiliationModel GetBankReconsiliationModel(int userId, DateTime since, DateTime to)
        {
            Stopwatch stopW = Stopwatch.StartNew();
            var bankProvider = base.DC.Resolve<IBankProvider>();
            var expenses = expenseProvider.GetExpenseForBankReconciliation(userId, since, to);
            var transactions = bankProvider.GetTransactions(userId, since, to);
            var paymentMethodIds = bankProvider.GetPaymentMethodAccountIdsByUser(userId);
            stopW.Stop();
            return new BankReconsiliationModel()
            {
                Transactions = transactions,
                Expenses = expenses,
                PaymentMethodIds = paymentMethodIds
            };
        }

        /// <summary>
        /// Consumes data: applyLink removes matched items from data.Expenses and data.Transactions,
        /// so afterwards those lists hold only unmatched items. Rule order decides which pair
        /// claims an item. Every rule uses status "OK", so looser matches are told apart only by
        /// their warnings.
        /// </summary>
        public List<ReconsiliationPair> MakeReconsiliation(BankReconsiliationModel data)
        {
            var result = new List<ReconsiliationPair>();
            // Rule 1: same day, the transaction carries an original amount and currency, those
            // equal the expense's amount and currency, and the payment method code equals the card
            // code.
            applyLink(data, result, (e, t) =>
            {
                return e.ExpenseDate.GetValueOrDefault().Date.CompareTo(t.ExpenseDate.GetValueOrDefault().Date) == 0
                && t.OriginalAmount != null && t.OriginalDeviseID != null
                && e.AmountTTC == t.OriginalAmount && e.DeviseID == t.OriginalDeviseID
                && e.PaymentMethodTradCode == t.CreditCardTradCode;
            }, "OK");

            // Rule 2 is rule 1 using the transaction's posted amount and currency instead of the
            // original ones.
            applyLink(data, result, (e, t) =>
            {
                return e.ExpenseDate.GetValueOrDefault().Date.CompareTo(t.ExpenseDate.GetValueOrDefault().Date) == 0
                && e.AmountTTC == t.Amount && e.DeviseID == t.DeviseID
                && e.PaymentMethodTradCode == t.CreditCardTradCode;
            }, "OK");

            // Rule 3: same day and same card, and for an expense with a conversion rate other than
            // 1, the two company-currency amounts are within 2% of the expense's converted amount.
            applyLink(data, result, (e, t) =>
            {
                return e.ExpenseDate.GetValueOrDefault().Date.CompareTo(t.ExpenseDate.GetValueOrDefault().Date) == 0
                    && e.ImputCompanyDeviseConvRate != 1
                    && mathApprox((e.AmountTTC * e.ImputCompanyDeviseConvRate), (t.Amount * t.CompanyDeviseConvRate), 2)
                    && e.PaymentMethodTradCode == t.CreditCardTradCode;
            }, "OK");

            // Rules 4 to 6 repeat rules 1 to 3 without the payment method check.
            applyLink(data, result, (e, t) =>
            {
                return e.ExpenseDate.GetValueOrDefault().Date.CompareTo(t.ExpenseDate.GetValueOrDefault().Date) == 0
                && t.OriginalAmount != null && t.OriginalDeviseID != null 
                && e.AmountTTC == t.OriginalAmount && e.DeviseID == t.OriginalDeviseID;
            }, "OK");

            applyLink(data, result, (e, t) =>
            {
                return e.ExpenseDate.GetValueOrDefault().Date.CompareTo(t.ExpenseDate.GetValueOrDefault().Date) == 0
                    && e.AmountTTC == t.Amount && e.DeviseID == t.DeviseID;
            }, "OK");

            applyLink(data, result, (e, t) =>
            {
                return e.ExpenseDate.GetValueOrDefault().Date.CompareTo(t.ExpenseDate.GetValueOrDefault().Date) == 0
                && e.ImputCompanyDeviseConvRate != 1
                && mathApprox((e.AmountTTC * e.ImputCompanyDeviseConvRate), (t.Amount * t.CompanyDeviseConvRate), 2);
            }, "OK");

            // From here the date is no longer required. This rule matches the original amount
            // together with the category type.
            applyLink(data, result, (e, t) =>
            {
                return t.OriginalAmount != null
                    && e.AmountTTC == t.OriginalAmount && e.CategoryType == t.CategoryType;
            }, "OK");

            // Matches on posted amount and category type.
            applyLink(data, result, (e, t) =>
            {
                return e.AmountTTC == t.Amount && e.CategoryType == t.CategoryType;
            }, "OK");

            // Matches converted amounts within 2% for a rate other than 1, with the same category
            // type.
            applyLink(data, result, (e, t) =>
            {
                return mathApprox((e.AmountTTC * e.ImputCompanyDeviseConvRate), (t.Amount * t.CompanyDeviseConvRate), 2)
                && e.ImputCompanyDeviseConvRate != 1 && e.CategoryType == t.CategoryType;
            }, "OK");

            // The loosest rule: same day and same category type, whatever the amount.
            applyLink(data, result, (e, t) =>
            {
                return e.ExpenseDate.GetValueOrDefault().Date.CompareTo(t.ExpenseDate.GetValueOrDefault().Date) == 0
                    && e.CategoryType == t.CategoryType;

            }, "OK");

            // At this point result holds only matched pairs, so only they get warnings; unmatched
            // entries are added afterwards with no Warning.
            foreach (var r in result)
            {
                var reconsiliationWarning = new ReconsiliationWarning()
                {
                    CreditCard = false,
                    Amount = false,
                    Date = false,
                    Category = false
                };

                if (r.Expense.ExpenseDate.GetValueOrDefault().Date.CompareTo(r.Transaction.ExpenseDate.GetValueOrDefault().Date) != 0)
                {
                    reconsiliationWarning.Date = true;
                }

                // No amount check is done when the expense equals the transaction's original
                // amount. Example: expense 100 at rate 1.1 against a transaction of 109.5 at rate
                // 1 in another currency. The difference is 0.5, below the 2% tolerance of 2.2, so
                // Amount stays false, but the two fixed amounts differ and ConvRate becomes true.
                if (r.Expense.AmountTTC != r.Transaction.OriginalAmount)
                {
                    if (r.Expense.DeviseID == r.Transaction.DeviseID)
                    {
                        if (r.Expense.AmountTTC != r.Transaction.Amount)
                        {
                            reconsiliationWarning.Amount = true;
                        }
                    }
                    else
                    {
                        if (!mathApprox((r.Expense.AmountTTC * r.Expense.ImputCompanyDeviseConvRate), (r.Transaction.Amount * r.Transaction.CompanyDeviseConvRate), 2))
                        {
                            reconsiliationWarning.Amount = true;
                        }

                        // ConvRate is not set in the initializer above, so it keeps its default
                        // unless this comparison flags it.
                        var AmountCalc1 = CommonHelper.Fix(r.Expense.AmountTTC * r.Expense.ImputCompanyDeviseConvRate, 2);
                        var AmountCalc2 = CommonHelper.Fix(r.Transaction.Amount * r.Transaction.CompanyDeviseConvRate, 2);

                        if (AmountCalc1 != AmountCalc2)
                        {
                            reconsiliationWarning.ConvRate = true;
                        }
                    }
                }

                if (r.Expense.CategoryType != r.Transaction.CategoryType)
                {
                    reconsiliationWarning.Category = true;
                }

                if (r.Expense.PaymentMethodTradCode != r.Transaction.CreditCardTradCode)
                {
                    reconsiliationWarning.CreditCard = true;
                }

                r.Warning = reconsiliationWarning;
            }

            // Leftover expenses and transactions are added after the matched pairs, each on its
            // own, with status "Unmatched".
            for (int i = 0; i < data.Expenses.Count; i++)
            {
                result.Add(new ReconsiliationPair() { Expense = data.Expenses[i], Status = "Unmatched" });
            }

            for (int i = 0; i < data.Transactions.Count; i++)
            {
                var t = data.Transactions[i];
                result.Add(new ReconsiliationPair() { Transaction = t, Status = "Unmatched" });
            }

            // Sorts by the transaction's date when a pair has one, otherwise by the expense's
            // date. Null dates sort first under the default nullable comparer.
            return result.OrderBy(r => r.Transaction != null ? r.Transaction.ExpenseDate : r.Expense.ExpenseDate).ToList();
        }

        private bool mathApprox(decimal? nb1, decimal? nb2, decimal approx)
        {
            // The tolerance is approx percent of nb1. For example, nb1 = 100 and approx = 2 give a
            // limit of 2, so nb2 = 98.5 (difference 1.5) matches and nb2 = 97.9 does not. If nb1
            // is null, tolerance is null, the lifted comparison is false, and nothing matches.
            int m = 100;
            // A null nb2 is treated as 0 when computing the difference. A negative nb1 gives a
            // negative tolerance, so nothing matches.
            var difference = Math.Abs(nb1.GetValueOrDefault() - nb2.GetValueOrDefault());
            var tolerance = ((nb1 * approx) / m);

            return difference < tolerance;
        }

        /// <summary>
        /// Greedy first-fit: each expense, in list order, pairs with the first remaining
        /// transaction the predicate accepts. An expense that pairs early can take a transaction
        /// that a later expense would also have matched.
        /// </summary>
        private void applyLink(BankReconsiliationModel data, List<ReconsiliationPair> result, Func<ExpenseLight, BankTransactionModel, bool> predicate, string status)
        {
            for (int i = 0; i < data.Expenses.Count; i++)
            {
                for (int t = 0; t < data.Transactions.Count; t++)
                {
                    if(predicate(data.Expenses[i], data.Transactions[t]) == true)
                    {
                        result.Add(new ReconsiliationPair()
                        {
                            Expense = data.Expenses[i],
                            Transaction = data.Transactions[t],
                            Status = status
                        });
                        // Both items are removed so that no later rule or expense can reuse them.
                        data.Expenses.RemoveAt(i);
                        data.Transactions.RemoveAt(t);
                        // Stepping i back makes the loop's increment land on the same index, which
                        // now holds the next expense. For example, with expenses [A,B,C], matching
                        // A at i=0 sets i to -1, and the next pass reads B at index 0. Because of
                        // the break, t's adjustment has no effect.
                        i -= 1;
                        t -= 1;
                        break;
                    }
                }
            }
        }


        #endregion

    }
}
