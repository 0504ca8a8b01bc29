/*
 * Deletes expenses, matches a user's expenses against bank transactions, and creates or clones
 * expenses for a report. A deletion loads and validates the expense, removes it and recalculates
 * rules, and may then mail the affected user; Delete does the removal inside a sync transaction
 * and DeleteWithoutSync does it without one. Reconciliation takes two calls:
 * GetBankReconsiliationModel loads expenses, transactions and payment-method account ids, then
 * MakeReconsiliation pairs them through a cascade of applyLink passes that use up both lists. It
 * then flags mismatches on each pair and appends what is left as unmatched. Creation and cloning
 * build a new ExpenseModel from the report, user, company and category, fill it from a template
 * and run it through updateExpense.
 */
using MediatR;
using Newtonsoft.Json;
using obsario.Attributes;
using obsario.common.Helpers;
using obsario.Model;
using obsario.Model.Exceptions;
using obsario.Model.Services;
using obsario.Provider;
using obsario.Validation;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;

namespace obsario.Manager
{
    public partial class ExpenseManager : BaseManager, IExpenseManager
    {
        /// <summary>
        /// Returns the expenses touched by the deletion: those from the rule recalculation plus the
        /// obsolete clones removed after the commit. An ID of 0 returns an empty list without any
        /// lookup.
        /// </summary>
        [ErrorContextResolver]
        public List<ExpenseModel> Delete(ExpenseIDModel expense)
        {
            if (expense?.ID == 0)
                return new List<ExpenseModel>(); // We consider that if ID is 0 the expense was never commited. So the delete is skipped

            // Loading and validation run before the sync transaction is created; only
            // deleteInternal runs inside it.
            ExpenseModel expenseDeleted = deleteBusinessLogic(expense);
            List<ExpenseModel> deletedItemsObsolete = new List<ExpenseModel>();

            // The transaction is created from the expense ID model, and Commit is called before
            // the obsolete clones are handled.
            using (var tran = syncManager.CreateTransaction(expense))
            {
                deletedItemsObsolete = deleteInternal(expense, expenseDeleted);

                tran.Commit();
            }

            // Obsolete clones are removed only after the commit, outside the transaction, and are
            // appended to the recalculated expenses.
            deletedItemsObsolete.AddRange(expenseProvider.RemoveObsoleteClonesOf(expenseDeleted.ID));
            // The notification comes last, after the commit and the clone removal.
            notifyExpenseDeleted(expenseDeleted);

            return deletedItemsObsolete;
        }

        /// <summary>
        /// Mails the affected user when someone else deletes their expense in the web context and
        /// the report has left draft status. The subject joins the expense reference with the
        /// category's TradCode translated into the affected user's culture, e.g. "R-12 - Taxi".
        /// </summary>
        private void notifyExpenseDeleted(ExpenseModel expense)
        {
            //If we are currently totally synchronized, it means it's the website which is asking for the deletion
            //and if it ask's for deletion of it's own expense then don't notify to yourself
            if (!context.IsWeb || expense.AffectedUserID == connectedUser.ID)
                return;

            // The report's status decides whether the mail goes out: any status at or below draft
            // in the EReportStatus order stops here.
            ExpenseReportModel report = reportManager.Get(expense.ExpenseReportID.Value);

            //We notify only if the report is not a draft
            if (report.GetActualStatus() <= EReportStatus.draft)
                return;

            // The deletion comment is read from the expense's metadata under the "DeleteComment"
            // key and travels with the mail.
            string metadata = GetMetadata((int)expense.ID, "DeleteComment");

            // The affected user supplies the ID, mail and culture for the mail; the sender's name
            // and mail come from the connected user.
            UserModel affectedUser = userManager.GetUser(expense.AffectedUserID, true);
            notificationService.SendExpenseDeleted(affectedUser.ID, affectedUser.Mail, affectedUser.Culture,
                                                   expense.Reference + " - " + appManager.Translate(categoryProvider.GetCategory((int)expense.ExpenseCategoryID, null).TradCode,affectedUser.Culture),
                                                   report.Name,
                                                   connectedUser.DisplayName(),
                                                   connectedUser.Mail,
                                                   metadata);
        }

        /// <summary>
        /// Same deletion as Delete, but with no sync transaction and no removal of obsolete clones.
        /// An ID of 0 still returns an empty list.
        /// </summary>
        public List<ExpenseModel> DeleteWithoutSync(ExpenseIDModel expense)
        {
            if (expense.ID == 0)
                return Enumerable.Empty<ExpenseModel>().ToList();

            ExpenseModel expenseDeleted = deleteBusinessLogic(expense);
            List<ExpenseModel> deletedItemsObsolete = deleteInternal(expense, expenseDeleted);

            notifyExpenseDeleted(expenseDeleted);
            return deletedItemsObsolete;
        }

        /// <summary>
        /// Loads the stored expense and runs the business-logic validation on it, with the second
        /// argument true, before anything is removed. Both deleteInternal and the notification use
        /// the model loaded here.
        /// </summary>
        private ExpenseModel deleteBusinessLogic(ExpenseIDModel expense)
        {
            ExpenseModel exp = GetExpense(expense.ID);
            businessLogic.Validate(exp, true);

            return exp;
        }

        /// <summary>
        /// Returns an empty list when no expense was loaded. Otherwise it resolves the expense's
        /// user, reusing the connected user when the IDs match and loading it otherwise; that
        /// user's CompanyID feeds the rule recalculation.
        /// </summary>
        private List<ExpenseModel> deleteInternal(ExpenseIDModel expense, ExpenseModel exp)
        {
            List<ExpenseModel> deletedItemsObsolete = new List<ExpenseModel>();

            if (exp != null)
            {
                UserModel user = exp.AffectedUserID == connectedUser.ID ? connectedUser : userProvider.GetUser(exp.AffectedUserID, true);
                expenseProvider.Delete(expense.ID);
                // The provider delete runs first. The in-memory copy then gets its Deleted time,
                // so the model handed to CalculateRules already carries it.
                exp.Deleted = DateTime.Now;

                // Delete expense impacts
                deletedItemsObsolete.AddRange(
                    CalculateRules(new CalculateRuleOptions()
                    { CompanyID = user.CompanyID, Expense = exp, ControlDate = exp.ExpenseDate, ControlCategory = exp.ExpenseCategoryID, AffectedUserID=exp.AffectedUserID })
                );
            }

            // Holds whatever CalculateRules returned for the expense's company, date, category and
            // affected user.
            return deletedItemsObsolete;
        }

        /// <summary>
        /// This and the next few public methods pass their arguments straight to expenseProvider.
        /// </summary>
        public int? GetKmSinceLastRefill(long vehicleID, DateTime date, long skipExpenseID)
        {
            return expenseProvider.GetKmDoneSinceLastRefill(vehicleID, date, skipExpenseID);
        }

        public decimal? GetDistanceDone(int vehicleID, DateTime dt, int userID, long? skipExpenseID = null)
        {
            return expenseProvider.GetDistanceDone(vehicleID, dt, userID, skipExpenseID);
        }

        /// <summary>
        /// Only the predicate is lower-cased before it reaches the provider; prop is passed
        /// unchanged.
        /// </summary>
        public List<string> GetTypeahead(string prop, string predicate)
        {
            return expenseProvider.GetTypeahead(prop, predicate.ToLower());
        }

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

        /// <summary>
        /// Loads the inputs for MakeReconsiliation for one user and date range: expenses, bank
        /// transactions and payment-method account ids. Each transaction then computes its amounts
        /// through ComputeProperAmounts, which receives a shared Lazy for the company currency.
        /// </summary>
        public BankReconsiliationModel GetBankReconsiliationModel(int userId, DateTime since, DateTime to)
        {
            Stopwatch sw = Stopwatch.StartNew();

            List<ExpenseLight> expenses = expenseProvider.GetExpenseForBankReconciliation(userId, since, to);
            List<BankTransactionModel> transactions = bankProvider.GetTransactions(userId, since, to);
            List<int> paymentMethodIds = bankProvider.GetPaymentMethodAccountIdsByUser(userId);

            // The Lazy runs getUserCompanyCurrency at most once, on the first read of its Value,
            // and every transaction shares that result. If no transaction reads it, the user and
            // company are never loaded.
            Lazy<DeviseModel> lazyCompanyCurrency = new Lazy<DeviseModel>(() => getUserCompanyCurrency(userId));
            transactions.ForEach(t => t.ComputeProperAmounts(lazyCompanyCurrency));

            sw.Stop();
            return new BankReconsiliationModel
            {
                Transactions = transactions,
                Expenses = expenses,
                PaymentMethodIds = paymentMethodIds
            };
        }



        /// <summary>
        /// Goes from the user to the company and returns the entry of appManager.Devises whose ID
        /// equals the company's DeviseID. First throws if no entry matches.
        /// </summary>
        private DeviseModel getUserCompanyCurrency(int userId)
        {
            UserModel user = userProvider.GetUser(userId, false);
            CompanyModel company = companyProvider.Get(user.CompanyID.Value, null);
            return appManager.Devises.First(d => d.ID == company.DeviseID);
        }

        /// <summary>
        /// Absolute value that keeps null as null, e.g. -12.5 gives 12.5.
        /// </summary>
        private decimal? abs(decimal? value)
        {
            if (!value.HasValue)
                return null;
            return Math.Abs(value.Value);
        }

        /// <summary>
        /// Pairs expenses with transactions through ten applyLink passes, run from strictest to
        /// loosest. Each pass removes what it links from data.Expenses and data.Transactions, so
        /// later and looser predicates only see the leftovers, and the caller's data is changed.
        /// Every pass uses the status "OK"; field mismatches within a pair are reported afterwards
        /// as warnings.
        /// </summary>
        public List<ReconsiliationPair> MakeReconsiliation(BankReconsiliationModel data)
        {
            List<ReconsiliationPair> results = new List<ReconsiliationPair>();
            // Dates are compared on the day only, and a null date is read as DateTime.MinValue
            // through GetValueOrDefault. A transaction without an original amount or original
            // currency cannot match in this pass.
            applyLink(data, results, (expense, transaction) =>
            {
                //Unique Match : Date + OriginalDevise + OriginalAmount+Account
                return (DateTime.Compare(expense.ExpenseDate.GetValueOrDefault().Date, transaction.ExpenseDate.GetValueOrDefault().Date) == 0 &&
                        transaction.OriginalAmount != null && transaction.OriginalDeviseID != null &&
                        expense.AmountTTC == transaction.OriginalAmount &&
                        expense.DeviseID == transaction.OriginalDeviseID.GetValueOrDefault()
                        && expense.PaymentMethodTradCode == transaction.CreditCardTradCode);
            }, "OK");

            applyLink(data, results, (expense, transaction) =>
            {
                //Unique Match : Date + Amount+Devise +Account
                return (DateTime.Compare(expense.ExpenseDate.GetValueOrDefault().Date, transaction.ExpenseDate.GetValueOrDefault().Date) == 0 &&
                        expense.AmountTTC == transaction.Amount &&
                        expense.DeviseID == transaction.DeviseID
                        && expense.PaymentMethodTradCode == transaction.CreditCardTradCode);
            }, "OK");

            // Compares both amounts in company currency within mathApprox's 2 percent, and skips
            // expenses whose rate is exactly 1. E.g. expense 100 at rate 1.1 gives 110; a
            // transaction worth 111 in company currency differs by 1, below 2.2, so the two link.
            applyLink(data, results, (expense, transaction) =>
            {
                //Match Dates and Amount (Company) with tolerance = 2 and Account
                return (DateTime.Compare(expense.ExpenseDate.GetValueOrDefault().Date, transaction.ExpenseDate.GetValueOrDefault().Date) == 0 &&
                        expense.ImputCompanyDeviseConvRate != 1 &&
                        mathApprox(expense.AmountTTC * expense.ImputCompanyDeviseConvRate, transaction.Amount * transaction.CompanyDeviseConvRate, 2) &&
                        expense.PaymentMethodTradCode == transaction.CreditCardTradCode);
            }, "OK");

            // These three passes repeat the first three without the payment-method condition, so a
            // pair whose card differs can still link; the card check later flags it.
            applyLink(data, results, (expense, transaction) =>
            {
                //Match Dates and Amount (Dépense in foreign currency)
                return (DateTime.Compare(expense.ExpenseDate.GetValueOrDefault().Date, transaction.ExpenseDate.GetValueOrDefault().Date) == 0 &&
                        transaction.OriginalAmount != null && transaction.OriginalDeviseID != null &&
                        expense.AmountTTC == transaction.OriginalAmount &&
                        expense.DeviseID == transaction.OriginalDeviseID.GetValueOrDefault());
            }, "OK");

            applyLink(data, results, (expense, transaction) =>
            {
                //Match Dates and Amount and Devise
                return (DateTime.Compare(expense.ExpenseDate.GetValueOrDefault().Date, transaction.ExpenseDate.GetValueOrDefault().Date) == 0 &&
                        expense.AmountTTC == transaction.Amount &&
                        expense.DeviseID == transaction.DeviseID);
            }, "OK");

            applyLink(data, results, (expense, transaction) =>
            {
                //Match Dates and Amount (Company) with tolerance = 2
                return (DateTime.Compare(expense.ExpenseDate.GetValueOrDefault().Date, transaction.ExpenseDate.GetValueOrDefault().Date) == 0 &&
                        expense.ImputCompanyDeviseConvRate != 1 &&
                        mathApprox(expense.AmountTTC * expense.ImputCompanyDeviseConvRate, transaction.Amount * transaction.CompanyDeviseConvRate, 2));
            }, "OK");


            #region Recats application

            // The recats passes drop the date and match on category type together with the
            // original amount, the amount, or the 2 percent company amount.
            applyLink(data, results, (expense, transaction) =>
            {
                //Match Original Amounts and CategoryType (without dates as they are totally unrelated sometimes)
                return (transaction.OriginalAmount != null &&
                        expense.AmountTTC == transaction.OriginalAmount &&
                        expense.CategoryType == transaction.CategoryType);
            }, "OK");

            applyLink(data, results, (expense, transaction) =>
            {
                //Match Amounts and CategoryType (without dates as they are totally unrelated sometimes)
                return (expense.AmountTTC == transaction.Amount &&
                        expense.CategoryType == transaction.CategoryType);
            }, "OK");

            applyLink(data, results, (expense, transaction) =>
            {
                //Match:  Amounts+Conv-rates (leni) and CategoryType and ConvRate existing (without dates as they are totally unrelated sometimes)
                return (mathApprox(expense.AmountTTC * expense.ImputCompanyDeviseConvRate, transaction.Amount * transaction.CompanyDeviseConvRate, 2) &&
                        expense.ImputCompanyDeviseConvRate != 1 &&
                        expense.CategoryType == transaction.CategoryType);
            }, "OK");

            // Last resort: same day, same category type and amounts of the same sign, whatever
            // their size. Any difference in value is then left to the amount check.
            applyLink(data, results, (expense, transaction) =>
            {
                return (
                    DateTime.Compare(expense.ExpenseDate.GetValueOrDefault().Date, transaction.ExpenseDate.GetValueOrDefault().Date) == 0 &&
                    expense.CategoryType == transaction.CategoryType &&
                    expense.AmountTTC.HasValue && transaction.Amount.HasValue &&
                    Math.Sign(expense.AmountTTC.Value) == Math.Sign(transaction.Amount.Value)
                );
            }, "OK");




            #endregion

            // At this point data holds only the expenses and transactions that no pass linked.
            return computeReconsiliationResults(data, results);

        }

        /// <summary>
        /// Records the results of the checks on each linked pair, then appends the leftovers as
        /// "Unmatched" pairs and sorts everything by date. The checks must run before the leftovers
        /// are added, because each check reads both Expense and Transaction, and an unmatched pair
        /// has only one of them.
        /// </summary>
        private List<ReconsiliationPair> computeReconsiliationResults(BankReconsiliationModel data, List<ReconsiliationPair> results)
                    
        {
            foreach (ReconsiliationPair pair in results)
            {
                // ConvRate is not set here; it keeps its default unless the amount check sets it.
                ReconsiliationWarning warning = new ReconsiliationWarning { CreditCard = false, Amount = false, Date = false, Category = false };
                _VerifyReconciliationDate(warning, pair);
                verifyReconciliationAmountAndConvRate(warning, pair);
                _VerifyReconciliationCategory(warning, pair);
                _VerifyReconciliationPaymentMethod(warning, pair);
                pair.Warning = warning;
            }

            _ComputeReconciliationUnmatched(data, results);

            // Sorts by the transaction's date when the pair has a transaction, otherwise by the
            // expense's date. OrderBy is stable, so pairs with equal dates keep their order.
            return results.OrderBy(r => r.Transaction != null ? r.Transaction.ExpenseDate : r.Expense.ExpenseDate).ToList();
        }

        /// <summary>
        /// Flags the date when the days differ, which can happen for pairs from the dateless
        /// category passes.
        /// </summary>
        private static void _VerifyReconciliationDate(ReconsiliationWarning currentWarning, ReconsiliationPair reconciliationPair)
        {
            if (DateTime.Compare(reconciliationPair.Expense.ExpenseDate.GetValueOrDefault().Date, reconciliationPair.Transaction.ExpenseDate.GetValueOrDefault().Date) != 0)
                currentWarning.Date = true;
        }

        /// <summary>
        /// Flags the card when the expense's payment-method TradCode differs from the transaction's
        /// credit-card TradCode.
        /// </summary>
        private static void _VerifyReconciliationPaymentMethod(ReconsiliationWarning currentWarning, ReconsiliationPair reconciliationPair)
        {
            if (reconciliationPair.Expense.PaymentMethodTradCode != reconciliationPair.Transaction.CreditCardTradCode)
                currentWarning.CreditCard = true;
        }

        /// <summary>
        /// Flags the category when the category types differ, which can happen for pairs from the
        /// passes that ignore category.
        /// </summary>
        private static void _VerifyReconciliationCategory(ReconsiliationWarning currentWarning, ReconsiliationPair reconciliationPair)
        {
            if (reconciliationPair.Expense.CategoryType != reconciliationPair.Transaction.CategoryType)
                currentWarning.Category = true;
        }

        /// <summary>
        /// The transaction's currency is its OriginalDeviseID, or its DeviseID when that is null.
        /// If the expense currency differs from it, the absolute expense amount times
        /// ImputCompanyDeviseConvRate is compared with the absolute transaction Amount, both after
        /// Fix(2). Otherwise the absolute amounts are compared directly, preferring OriginalAmount
        /// over Amount. When they agree and the transaction has an original currency, the converted
        /// comparison sets ConvRate instead of Amount. When both amounts exist, a sign mismatch
        /// sets Amount last, e.g. expense 40 against transaction -40.
        /// </summary>
        private void verifyReconciliationAmountAndConvRate(ReconsiliationWarning currentWarning, ReconsiliationPair reconciliationPair)
        {
            if (reconciliationPair.Expense.DeviseID != reconciliationPair.Transaction.OriginalDeviseID.GetValueOrDefault(reconciliationPair.Transaction.DeviseID))
            { //Foreign currency transaction
                decimal? computedExpenseValueInTransactionCurrency = (abs(reconciliationPair.Expense.AmountTTC) * reconciliationPair.Expense.ImputCompanyDeviseConvRate).Fix(2);
                decimal? roundedTransactionValueInTransactionCurrency = abs(reconciliationPair.Transaction.Amount).Fix(2);
                currentWarning.Amount = computedExpenseValueInTransactionCurrency != roundedTransactionValueInTransactionCurrency;
            }
            else
            {
                decimal? expenseAmountValue = abs(reconciliationPair.Expense.AmountTTC);
                decimal? transactionAmountValue = abs(reconciliationPair.Transaction.OriginalAmount.HasValue ? reconciliationPair.Transaction.OriginalAmount : reconciliationPair.Transaction.Amount);

                if (expenseAmountValue != transactionAmountValue)
                    currentWarning.Amount = true;
                else if (reconciliationPair.Transaction.OriginalDeviseID != null)
                {
                    decimal? computedExpenseValueInCompanyDevise = (abs(reconciliationPair.Expense.AmountTTC) * reconciliationPair.Expense.ImputCompanyDeviseConvRate).Fix(2);
                    decimal? roundedTransactionValueInCompanyDevise = abs(reconciliationPair.Transaction.Amount).Fix(2);
                    if (computedExpenseValueInCompanyDevise != roundedTransactionValueInCompanyDevise)
                        currentWarning.ConvRate = true;
                }
            }

            // Test sign because of Debits & Credits
            if (reconciliationPair.Expense.AmountTTC.HasValue && reconciliationPair.Transaction.Amount.HasValue && Math.Sign(reconciliationPair.Expense.AmountTTC.Value) != Math.Sign(reconciliationPair.Transaction.Amount.Value))
                currentWarning.Amount = true;
        }

        /// <summary>
        /// Every expense and transaction still left in data becomes a one-sided pair with status
        /// "Unmatched"; expenses are added before transactions.
        /// </summary>
        private static void _ComputeReconciliationUnmatched(BankReconsiliationModel data, List<ReconsiliationPair> results)
        {
            results.AddRange(data.Expenses.Select(t => new ReconsiliationPair { Expense = t, Status = "Unmatched" }));
            results.AddRange(data.Transactions.Select(trans => new ReconsiliationPair { Transaction = trans, Status = "Unmatched" }));
        }

        /// <summary>
        /// True when the two values differ by less than approx percent of nb1. With approx 2 and
        /// nb1 100, a difference of 1.99 passes and 2 fails. A null nb1 makes the limit null and
        /// the result false, while a null nb2 counts as 0.
        /// </summary>
        private bool mathApprox(decimal? nb1, decimal? nb2, decimal approx)
        {
            int percent = 100;
            decimal diff = Math.Abs(nb1.GetValueOrDefault() - nb2.GetValueOrDefault());
            decimal? max = (nb1 * approx) / percent;
            return diff < max;

        }

        /// <summary>
        /// Scans two lists and links one element of each list
        /// Linked elements are removed from their respective list and added in the results collection as a linked pair
        /// </summary>
        /// <param name="data">The list of elements inside which the linked pairs are found</param>
        /// <param name="result">The list of linked pairs that was linked this round</param>
        /// <param name="predicate">The predicate used to link two elements together between the two lists.</param>
        /// <param name="status">a status value to add to the linked element</param>
        private void applyLink(BankReconsiliationModel data, List<ReconsiliationPair> result, Func<ExpenseLight, BankTransactionModel, bool> predicate, string status)
        {
            // Greedy matching: each expense links to the first transaction, in list order, that
            // satisfies the predicate. After a link both items are removed, and i-- keeps the loop
            // on the same index, which now holds the next expense. j-- has no effect because of
            // the break.
            for (int i = 0; i < data.Expenses.Count; i++)
            {
                for (int j = 0; j < data.Transactions.Count; j++)
                {
                    if (predicate(data.Expenses[i], data.Transactions[j]))
                    {
                        result.Add(new ReconsiliationPair { Expense = data.Expenses[i], Transaction = data.Transactions[j], Status = status });
                        data.Expenses.RemoveAt(i);
                        data.Transactions.RemoveAt(j);
                        i--;
                        j--;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new expense like CreateExpense, with three differences: the date is set to
        /// today, no expense type is derived from the category, and a positive amount in an
        /// "Avance" category is made negative. Tax lines with a zero amount are dropped, and rates
        /// change from percent to fraction: 20 becomes 0.2, and 0 or a negative rate becomes 0.
        /// </summary>
        public async Task<ExpenseModel> CloneExpense(int userId, int reportId, int categoryId, Model.Models.CreateExpenseTemplate template)
        {
            int multiply = -1;

            ExpenseReportModel report = reportProvider.Get(reportId);
            UserModel user = userProvider.GetUser(userId, false);
            CompanyModel company = companyProvider.Get(user.CompanyID.Value, null);
            ExpenseCategoryModel categ = categoryProvider.GetCategory(categoryId, null);
            

            ExpenseModel result = new ExpenseModel()
            {
                ExpenseReportID = reportId,
                ExpenseReportTypeID = report.ExpenseReportTypeID,
                ExpenseCategoryID = categoryId,
                AffectedUserID = userId,
                CreationUserID = connectedUser.ID,
                UserDeviseID = user.DeviseID,
                ImputCompanyDeviseID = company.DeviseID,

                IsRebillable = template.IsRebillable,
                IsReimbursable = template.IsReimbursable,
                CreationDate = DateTime.Now.ToUniversalTime(),

                Reference = reportManager.GetNextReference(reportId),
                UniqueID = context.NewGuid(), // When cloning expense we are still on the expense popin : no need for the proper guid which is already stable

                Receipts = new List<ReceiptModel>(),
                ExpenseTaxes = new List<ExpenseTaxeModel>(),
                ExpensesAxesValeurs = new List<ExpensesAxesValeurModel>(),
                ExpenseType = template.ExpenseType
            };

            // Foreign computation is forced when the category has a TaxAutoCalculationID above 0.
            // The template passed in is changed in place here, in its tax list and in its date.
            template.ForceComputeForeignExpense = (categ.TaxAutoCalculationID ?? 0) > 0;
            template.ExpenseTaxes = template.ExpenseTaxes?.Where(t => t.Amount != 0).Select(t => new ExpenseTaxeModel { Amount = t.Amount, AmountTTC = t.AmountTTC, Rate = t.Rate > 0 ? t.Rate / 100 : 0 }).ToList();

            template.ExpenseDate = DateTime.Today;
            await fillExpenseFromTemplateAsync(user, result, template, categ, report.ReportMasterType);

            // The amount is negated only after fillExpenseFromTemplateAsync has filled it in from the
            // template. updateExpense then sets AmountReimbursableCalculated from AmountTTC again.
            if (categ.Type == "Avance"
                && (result.AmountTTC ?? 0) > 0)
            {
                // E.g. an advance of 150 becomes -150 before updateExpense runs.
                result.AmountTTC = result.AmountTTC * multiply;
                result.AmountReimbursableCalculated = result.AmountTTC;
            }

            await updateExpense(result, categ, user, report, company, template);

            return result;
        }

        /// <summary>
        /// Same construction as CloneExpense, but it keeps the template's date and leaves the
        /// amount's sign alone. When the template gives no expense type, fixExpenseType derives
        /// one.
        /// </summary>
        public async Task<ExpenseModel> CreateExpense(int userId, int reportId, int categoryId, Model.Models.CreateExpenseTemplate template = null)
        {
            // Without a template (expenses a report type creates by itself) the category gives the rest.
            template ??= new Model.Models.CreateExpenseTemplate();
            ExpenseReportModel report = reportProvider.Get(reportId);
            UserModel user = userProvider.GetUser(userId, false); // No ovverride with connected user
            CompanyModel company = companyProvider.Get(user.CompanyID.Value, null);
            ExpenseCategoryModel categ = categoryProvider.GetCategory(categoryId, null);
            ExpenseModel result = new ExpenseModel()
            {
                ExpenseReportID = reportId,
                ExpenseReportTypeID = report.ExpenseReportTypeID,
                ExpenseCategoryID = categoryId,
                AffectedUserID = userId,
                CreationUserID = connectedUser.ID,
                UserDeviseID = user.DeviseID,
                ImputCompanyDeviseID = company.DeviseID,

                IsRebillable = template.IsRebillable,
                IsReimbursable = template.IsReimbursable,
                CreationDate = DateTime.Now.ToUniversalTime(),

                Reference = reportManager.GetNextReference(reportId),
                UniqueID = context.NewGuid(),

                Receipts = new List<ReceiptModel>(),
                ExpenseTaxes = new List<ExpenseTaxeModel>(),
                ExpensesAxesValeurs = new List<ExpensesAxesValeurModel>(),
                ExpenseType = template.ExpenseType
            };
            
            template.ForceComputeForeignExpense = (categ.TaxAutoCalculationID ?? 0) > 0;
            template.ExpenseTaxes = template.ExpenseTaxes?.Where(t => t.Amount != 0).Select(t => new ExpenseTaxeModel { Amount = t.Amount, AmountTTC = t.AmountTTC, Rate = t.Rate > 0 ? t.Rate / 100 : 0 }).ToList();

            await fillExpenseFromTemplateAsync(user, result, template, categ, report.ReportMasterType);
            // fixExpenseType runs after the template fill, so a type set by the template is kept.
            if (result.ExpenseType == null)
            {
                fixExpenseType(result, categ, user);
            }

            await updateExpense(result, categ, user, report, company, template);

            return result;
        }

        /// <summary>
        /// Finishes a new expense in a fixed order. First the exchange rate, using the template's
        /// company amount when given, then mileage for "Road" expenses on "Reports" reports. Next
        /// both reimbursable amounts are reset to AmountTTC, and the fixed forfeit runs when the
        /// category has a limit setting. Flat-rate deduction, taxes and the no-tax rule follow, and
        /// the incomplete state is set last, after every other value.
        /// </summary>
        private async Task updateExpense(ExpenseModel result, ExpenseCategoryModel categ, UserModel user, Model.ExpenseReportModel report, CompanyModel company, Model.Models.CreateExpenseTemplate template)
        {
            await UpdateExchangeRateAsync(result, user, template?.CompanyAmountTtc);

            if (result.ExpenseType == "Road" && report.ReportMasterType == "Reports")
            {
                updateMileage(result, user);
            }

            // Both reimbursable amounts start from AmountTTC as it stands after conversion and
            // mileage; the steps below work from these values.
            result.AmountReimbursableCalculated = result.AmountTTC;
            result.AmountReimbursableEffective = result.AmountTTC;

            if (categ.LimitOrForfeitOrNone != null)
            {
                await calculateFixedForfeit(user, result, categ, report);
            }

            updateFlatRateDeduction(result, categ);

            fillTaxes(result, categ);

            applyNoTax(result, company, template);

            UpdateIncompleteState(result, categ, user);
        }
    }
}
