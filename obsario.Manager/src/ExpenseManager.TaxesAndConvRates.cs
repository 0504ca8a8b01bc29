/*
 * Recalculates expense amounts tied to taxes and currency. UpdateExpensesTaxes loads the reports
 * of the given expenses and applies a dated flat-rate deduction from the options' category to the
 * matching expense. It then saves validation messages, following different rules for modifiable
 * and locked reports. The two conversion-rate methods ask rateService for a rate only while the
 * stored rate is still 1 and the currencies differ. CalculTaxes rebuilds the gross from the tax
 * lines and either adds a base line or adjusts PostTaxAmount, then sets AmountReimbursableByUser.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Model.Models;

namespace obsario.Manager
{
    public partial class ExpenseManager : BaseManager, IExpenseManager, In2fManager
    {
        #region Updated Expenses

        private async Task UpdateExpensesTaxes(List<ExpenseModel> expenses, CalculateRuleOptions options)
        {
            // Reports are fetched once for all distinct report IDs, so the loop below matches them
            // in memory instead of querying per expense.
            var reportIds = expenses.Where(e => e.ExpenseReportID.HasValue).Select(e => e.ExpenseReportID.Value).Distinct().ToList();
            var reports = this.reportProvider.Get(new ReportOptions()
            {
                IDs = reportIds
            });
            var updatedExpenses = new List<ExpenseModel>();
            // Captured before the loop so the target expense's messages can later be compared
            // against what options carried in.
            var expensePreviousMessages = options.Expense?.Messages;

            // The category is loaded with its flat-rate deduction only when options name an
            // expense with a category; otherwise no deduction is applied below.
            ExpenseCategoryModel categ = null;
            if (options.Expense?.ExpenseCategoryID != null)
                categ = this.categoryProvider.GetCategory((int)options.Expense.ExpenseCategoryID, new ExpenseCategoryLoadOptions { LoadFlatRateDeduction = true });

            foreach (var e in expenses)
            {
                // An expense without a report ID is looked up with ID 0, so canModifyExpense
                // receives whatever that match yields.
                var report = reports.FirstOrDefault(r => r.ID == e.ExpenseReportID.GetValueOrDefault());

                if (e.ID == options.Expense?.ID)
                {
                    // The previous deduction is cleared first, so a target expense that no longer
                    // qualifies ends up with no deduction.
                    e.DeductionAmountApplied = null;

                    if (categ?.FlatRateDeduction != null && canModifyExpense(report))
                    {
                        // Takes the latest template amount whose AppliesFrom is on or before the
                        // expense date; with amounts starting 1 January and 1 July, a March
                        // expense gets the January amount. ExpenseDate must have a value here.
                        var flatDeduction = categ.FlatRateDeduction?.FlatRateDeductionTemplateAmounts?.OrderBy(a => a.AppliesFrom.Date).LastOrDefault(d => d.AppliesFrom.Date <= e.ExpenseDate.Value.Date);

                        if(flatDeduction != null)
                        {
                            // on a un montant de référence pour un forfait. 
                            // on calcul le paramètre spécifique
                            // on doit le convertir dans le devise de la societe imputée
                            decimal? amountInCompanyDevise = flatDeduction.Amount / e.ImputCompanyDeviseConvRate;
                            
                            // Caps the deduction at the reimbursable amount: a deduction of 12
                            // against 10 reimbursable becomes 10, leaving 0 to reimburse.
                            if (amountInCompanyDevise > e.AmountReimbursableCalculated) amountInCompanyDevise = e.AmountReimbursableCalculated;

                            // du coup, le montant remboursable subira la deduction en fin de compte ( 100-12 = on rembourse 88.00 )
                            e.AmountReimbursableCalculated = e.AmountReimbursableCalculated - amountInCompanyDevise;
                            e.DeductionAmountApplied = amountInCompanyDevise;

                            // on met à jour le remboursable effectif car sinon le total sera basé sur le montant initial de l'expense !
                            e.AmountReimbursableEffective = e.AmountReimbursableCalculated;
                            // Clears PlafondIsRaised on the target expense once the deduction is
                            // applied.
                            e.PlafondIsRaised = false;
                        }
                    }
                }
                if (canModifyExpense(report))
                {
                    // For a modifiable report, messages are saved unless this is the target
                    // expense and its date differs from ControlDate; an expense is collected only
                    // when the save reports true.
                    if ((options.Expense == null || e.ID != options.Expense.ID || options.Expense.ExpenseDate == options.ControlDate) &&
                        this.expenseProvider.SaveValidationMessages(e))
                    {
                        updatedExpenses.Add(e);
                    }
                }
                else if (options.Expense != null && e.ID == options.Expense.ID)
                {
                    // For a locked report, only the target expense is saved, and only when its
                    // messages differ from the ones captured before the loop.
                    if(!compareMessages(e.Messages, expensePreviousMessages))
                    {
                        this.expenseProvider.SaveValidationMessages(e);
                    }
                }
            }
        }

        #endregion

        #region Create Or Update new Expense or template

        public async System.Threading.Tasks.Task GetUserDeviseConvRate(obsario.Model.ExpenseModel expense, obsario.Model.UserModel user)
        {
            var devises = appManager.Devises;

            // A rate other than 1 is kept as is. A fetch returning zero or less leaves the rate at
            // 1. Both currency IDs must exist in appManager.Devises, or First throws. A missing
            // expense date falls back to today.
            if (expense.UserDeviseID != expense.DeviseID && expense.UserDeviseConvRate == 1)
            {
                decimal exchangeRate = await this.rateService.GetAsync(
                                    () => this.getDbName(null),
                                    devises.First(d => d.ID == expense.DeviseID).Code,
                                    devises.First(d => d.ID == expense.UserDeviseID).Code,
                                    expense.ExpenseDate.HasValue ? expense.ExpenseDate.Value : DateTime.Today,
                                    expense.AffectedUserID);
                if (exchangeRate > 0)
                    expense.UserDeviseConvRate = exchangeRate;
            }

        }
        public async System.Threading.Tasks.Task GetImputCompanyDeviseConvRate(obsario.Model.ExpenseModel expense)
        {

            var devises = appManager.Devises;

            // Same rules as the user currency rate, but converting to the imputed company's
            // currency.
            if (expense.ImputCompanyDeviseID != expense.DeviseID && expense.ImputCompanyDeviseConvRate == 1)
            {
                decimal exchangeRate = await this.rateService.GetAsync(
                                                () => this.getDbName(null),
                                                devises.First(d => d.ID == expense.DeviseID).Code,
                                                devises.First(d => d.ID == expense.ImputCompanyDeviseID).Code,
                                                expense.ExpenseDate.HasValue ? expense.ExpenseDate.Value : DateTime.Today,
                                                expense.AffectedUserID);
                if (exchangeRate > 0)
                    expense.ImputCompanyDeviseConvRate = exchangeRate;
            }
        }

        public void CalculTaxes(ExpenseModel expense)
        {
            //LIBELLE(X) * TAUX(X) = TVA(X)
            //LIBELLE(X) + TVA(X) = TTC(X)
            //HT(X) = LIBELLE(X)
            decimal totTtc = 0;

            // The expense currency supplies VatDecimalRound and the code written on any added base
            // line.
            var currency = appManager.Devises.First(d => d.ID == expense.DeviseID);
            decimal deltaTolere = 0;
            expense.ExpenseTaxes.ForEach(taxe =>
            {
                if (taxe.Rate > 0 && taxe.Amount > 0)
                {

                    decimal ndp = currency.VatDecimalRound;
                    deltaTolere += ((ndp / taxe.Rate) + ndp);
                    // Gross amount recovered from the tax amount: Amount * (1 + Rate) / Rate.
                    // Example: tax 20 at rate 0.2 gives 20 * 1.2 / 0.2 = 120. Lines with a zero
                    // rate or zero amount are skipped here.
                    decimal ttc = taxe.Amount * (1 + taxe.Rate) / taxe.Rate;
                    totTtc += ttc;
                }
            }
                );
            // The summed gross is scaled by UserDeviseConvRate.
            decimal weightedTotTtc = (decimal)(totTtc * expense.UserDeviseConvRate);

            // A missing PostTaxAmount, or one larger than the reimbursable amount, is reset to 0
            // before weighting.
            if (expense.PostTaxAmount == null || expense.PostTaxAmount > expense.AmountReimbursableCalculated)
            {
                expense.PostTaxAmount = 0m;
            }
            decimal weightedPostTaxAmount = (decimal)expense.UserDeviseConvRate * (decimal)expense.PostTaxAmount;

            bool hasTaxes = expense.ExpenseTaxes?.Count > 0;
            // Gross below reimbursable plus post-tax, outside abroad expenses, adds a rate-0
            // BaseHT line for the rest: gross 120 with tax 20, reimbursable 150 and post-tax 0
            // gives a line of 150 - 20 = 130. The rate of 0 keeps that line out of the gross sum
            // on later calls.
            if (hasTaxes && weightedTotTtc < expense.AmountReimbursableCalculated + weightedPostTaxAmount && expense.IsAbroadExpense != true)
            {
                decimal totalPostTaxAmt =
                    expense.ExpenseTaxes.Where(etx => etx.IsPostTaxAmount == false)?.Sum(etx => etx.Amount) ?? 0;
                expense.ExpenseTaxes.Add(new ExpenseTaxeModel()
                {
                    Rate = 0,
                    Amount = (expense.AmountReimbursableCalculated - totalPostTaxAmt).GetValueOrDefault(),
                    AxeDescription = currency.Code,
                    AxeType = "BaseHT",
                    IsPostTaxAmount = false
                });
            }
            else if (hasTaxes && (weightedTotTtc + weightedPostTaxAmount) != expense.AmountReimbursableCalculated)
            {
                // Otherwise any mismatch is absorbed into PostTaxAmount. For an abroad expense
                // with gross 120 and reimbursable 150, it becomes 30. With gross 120 and
                // reimbursable 100, it becomes -20.
                expense.PostTaxAmount = expense.AmountReimbursableCalculated - weightedTotTtc;
            }
            // Adds the possibly adjusted PostTaxAmount to the reimbursable amount. With
            // reimbursable 150 and post-tax 30, this gives 180.
            expense.AmountReimbursableByUser = expense.AmountReimbursableCalculated + expense.PostTaxAmount;
        }

        #endregion
    }
}
