/*
 * Decides whether an expense is incomplete by checking the category's per-axe status entries in a
 * fixed order: date, amount TTC, receipt, comment, description, payment method, tax, custom axes
 * and category-specific fields, then the mission-order link and the forced multi-receipt rule.
 * Each check assigns IsIncomplete and the method returns as soon as it is true, so a later check
 * runs only after the earlier ones pass. The tax check shares isReportTypeTaxActivatedCache across
 * calls. updateFlatRateDeduction separately subtracts a dated flat-rate deduction from the
 * reimbursable amount.
 */
using obsario;
using Newtonsoft.Json;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Model.Provider;
using obsario.Provider;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace obsario.Manager
{
    public partial class ExpenseManager : BaseManager, IExpenseManager, In2fManager
    {
        public void UpdateIncompleteState(ExpenseModel expense, ExpenseCategoryModel categ, UserModel user)
        {
            // A missing date axe counts as mandatory here, as it does for the amount axe. When the
            // axe exists but is not "Mandatory", IsIncomplete is not assigned and keeps the value
            // it had on entry.
            var dateAxe = categ.AxeStatus.FirstOrDefault(ex => ex.Axe?.SpecificCode == AxeSpecificCode.Date);
            if (dateAxe == null || dateAxe.Status == "Mandatory")
                expense.IsIncomplete = !expense.ExpenseDate.HasValue;
            // The early returns mean the first failing rule decides the result, and later rules
            // cannot clear it.
            if (expense.IsIncomplete == true)
                return;

            var amountAxe = categ.AxeStatus.FirstOrDefault(ex => ex.Axe?.SpecificCode == AxeSpecificCode.AmountTTC);
            if (amountAxe == null || amountAxe.Status == "Mandatory")
                expense.IsIncomplete = !expense.AmountTTC.HasValue;
            if (expense.IsIncomplete == true)
                return;

            var justificatifAxe = categ.AxeStatus.FirstOrDefault(ex => ex.Axe?.SpecificCode == AxeSpecificCode.Receipt);
            if (justificatifAxe != null && justificatifAxe.Status == "Mandatory")
            {
                if (justificatifAxe.Amount.HasValue && justificatifAxe.Amount.Value > 0)
                {
                    // A positive Amount is a threshold converted with ImputCompanyDeviseConvRate.
                    // With Amount 50 and rate 1.1 the threshold is 55. A 60 TTC expense with no
                    // receipts is incomplete, while a 40 TTC one is not. A null AmountTTC makes
                    // the lifted comparison false.
                    expense.IsIncomplete = (expense.AmountTTC >= justificatifAxe.Amount * expense.ImputCompanyDeviseConvRate) && !expense.Receipts.Any();
                }
                else
                {
                    expense.IsIncomplete = !expense.Receipts.Any();
                }
            }
            if (expense.IsIncomplete == true)
                return;

            var commentAxe = categ.AxeStatus.FirstOrDefault(ex => ex.Axe?.SpecificCode == AxeSpecificCode.Comment);
            if (commentAxe != null && commentAxe.Status == "Mandatory")
            {
                if (commentAxe.Amount.HasValue && commentAxe.Amount.Value > 0)
                {
                    expense.IsIncomplete = (expense.AmountTTC >= commentAxe.Amount * expense.ImputCompanyDeviseConvRate) && string.IsNullOrEmpty(expense.Comment);
                }
                else
                {
                    expense.IsIncomplete = string.IsNullOrEmpty(expense.Comment);
                }

                // This return sits inside the block, but the flag can only have become true here,
                // so it matches the checks that follow the other blocks.
                if (expense.IsIncomplete == true)
                    return;
            }

            var descriptionAxe = categ.AxeStatus.FirstOrDefault(ex => ex.Axe?.SpecificCode == AxeSpecificCode.Description);
            if (descriptionAxe != null && descriptionAxe.Status == "Mandatory")
            {
                if (descriptionAxe.Amount.HasValue && descriptionAxe.Amount.Value > 0)
                {
                    expense.IsIncomplete = (expense.AmountTTC >= descriptionAxe.Amount * expense.ImputCompanyDeviseConvRate) && string.IsNullOrEmpty(expense.Description);
                }
                else
                {
                    expense.IsIncomplete = string.IsNullOrEmpty(expense.Description);
                }
            }
            if (expense.IsIncomplete == true)
                return;

            var pmStatus = categ.AxeStatus.FirstOrDefault(ex => ex.Axe?.SpecificCode == AxeSpecificCode.PaymentMethod);
            if (pmStatus != null && pmStatus.Status == "Mandatory")
            {
                if (pmStatus.Amount.HasValue && pmStatus.Amount.Value > 0)
                {
                    // A payment method counts as set when any axe value row carries this axe's
                    // AxeID, whatever its content.
                    expense.IsIncomplete = (expense.AmountTTC >= pmStatus.Amount * expense.ImputCompanyDeviseConvRate) && !expense.ExpensesAxesValeurs.Any(a => a.AxeID == pmStatus.AxeID);
                }
                else
                {
                    expense.IsIncomplete = !expense.ExpensesAxesValeurs.Any(a => a.AxeID == pmStatus.AxeID);
                }
            }
            if (expense.IsIncomplete == true)
                return;

            var taxStatus = categ.AxeStatus.FirstOrDefault(ex => ex.Axe?.SpecificCode == AxeSpecificCode.Tax);
            if (taxStatus != null && taxStatus.Status == "Mandatory")
            {
                // The TaxActivated flag is looked up once per report type and cached. A report
                // type that cannot be found is treated as tax-activated.
                if (!isReportTypeTaxActivatedCache.ContainsKey(expense.ExpenseReportTypeID))
                {
                    var reportType = reportTypeProvider.Get(expense.ExpenseReportTypeID);
                    isReportTypeTaxActivatedCache.Add(expense.ExpenseReportTypeID, reportType?.TaxActivated ?? true);
                }

                if (isReportTypeTaxActivatedCache[expense.ExpenseReportTypeID])
                {
                    // Foreign expenses never need tax lines. Other expenses need at least one
                    // entry in ExpenseTaxes.
                    var taxeNotSet = expense.IsForeignExpense != true && !expense.ExpenseTaxes.Any();
                    if (taxStatus.Amount.HasValue && taxStatus.Amount.Value > 0)
                    {
                        expense.IsIncomplete = (expense.AmountTTC >= taxStatus.Amount * expense.ImputCompanyDeviseConvRate) && taxeNotSet;
                    }
                    else
                    {
                        expense.IsIncomplete = taxeNotSet;
                    }
                }
            }
            if (expense.IsIncomplete == true)
                return;

            // Custom axes (no specific code) are checked in rank order; a value or a picked item
            // fills them.
            foreach (var axe in categ.AxeStatus.Where(cas => cas.Axe != null && string.IsNullOrEmpty(cas.Axe.SpecificCode) && string.IsNullOrEmpty(cas.Axe.CategTypeSpecificCode)).OrderBy(cas => cas.Axe.RankOrder).ToList())
            {
                // Optional custom axes are skipped without touching the flag.
                if (axe.Status != "Mandatory") continue;

                // A row fills the axe only if it has an AxeValeurID or a non-empty Value. A null
                // ExpensesAxesValeurs list counts as not filled.
                if (axe.Amount.HasValue && axe.Amount > 0)
                    expense.IsIncomplete = (expense.AmountTTC >= axe.Amount * expense.ImputCompanyDeviseConvRate) && (expense.ExpensesAxesValeurs == null || !expense.ExpensesAxesValeurs.Any(v => axe.AxeID == v.AxeID && (v.AxeValeurID.HasValue || !string.IsNullOrEmpty(v.Value))));
                else
                    expense.IsIncomplete = expense.ExpensesAxesValeurs == null || !expense.ExpensesAxesValeurs.Any(v => axe.AxeID == v.AxeID && (v.AxeValeurID.HasValue || !string.IsNullOrEmpty(v.Value)));

                if (expense.IsIncomplete == true)
                    return;
            }

            // The receipt threshold is converted to company currency. It is null when there is no
            // receipt axe or it has no Amount. It is used by the multi-receipt check at the end.
            var receiptThreshold = categ.AxeStatus.FirstOrDefault(ex => ex.Axe?.SpecificCode == AxeSpecificCode.Receipt)?.Amount * expense.ImputCompanyDeviseConvRate;

            // Category-specific fields are checked through their specific values.
            foreach (var axe in categ.AxeStatus.Where(cas => !string.IsNullOrEmpty(cas.Axe?.CategTypeSpecificCode)).OrderBy(cas => cas.Axe.RankOrder).ToList())
            {
                if (axe.Status != "Mandatory") continue;

                if (axe.Amount.HasValue && axe.Amount > 0)
                {
                    // Each mandatory category-specific axe with a positive amount replaces the
                    // receipt threshold. The last such axe in rank order therefore sets the value
                    // seen by the multi-receipt check.
                    receiptThreshold = axe.Amount * expense.ImputCompanyDeviseConvRate;
                    expense.IsIncomplete = (expense.AmountTTC >= axe.Amount * expense.ImputCompanyDeviseConvRate) && string.IsNullOrEmpty(getAxeSpecificValue(axe, expense));
                }
                else
                    expense.IsIncomplete = string.IsNullOrEmpty(getAxeSpecificValue(axe, expense));

                if (expense.IsIncomplete == true)
                    return;
            }

            // This rule only ever sets the flag to true and does not return, so the multi-receipt
            // check still runs afterwards.
            if (connectedUser.MissionOrderActivated == true && categ.ExpensesLinkedToMissionOrder == "Mandatory")
            {
                if (!expense.ExpensePreApprovedByExpenseID.HasValue)
                    expense.IsIncomplete = true;
            }

            // When the provider reports that the category and payment method force several
            // receipts, fewer than two receipts can make the expense incomplete.
            if (user.CompanyID != null && categoryPaymentMethodSettingsProvider.IsMultiReceiptsForcedForPaymentMethod(categ.ID, (int)user.CompanyID, expense.ExpensesAxesValeurs) && expense.Receipts.Count < 2)
            {
                // With no threshold, any amount triggers the rule. Otherwise a null AmountTTC is
                // treated as 0. For example, with a threshold of 100, a 120 TTC expense holding
                // one receipt is incomplete, but an 80 TTC expense is not.
                if (!receiptThreshold.HasValue || expense.AmountTTC.GetValueOrDefault() >= receiptThreshold)
                {
                    expense.IsIncomplete = true;
                }
            }
        }

        /// <summary>
        /// Applies the category's flat-rate deduction to the reimbursable amount, leaving it
        /// unchanged when the category has none or no rate applies yet.
        /// </summary>
        private void updateFlatRateDeduction(ExpenseModel expense, ExpenseCategoryModel categ)
        {
            if (categ.FlatRateDeduction != null)
            {
                // Picks the most recent template amount whose AppliesFrom date is on or before the
                // expense date, comparing date parts only.
                FlatRateDeductionTemplateAmountModel flatRateDeductionTemplateAmount = categ.FlatRateDeduction?.FlatRateDeductionTemplateAmounts?.OrderBy(a => a.AppliesFrom.Date).LastOrDefault(d => d.AppliesFrom.Date <= expense.ExpenseDate.Value.Date);
                if (flatRateDeductionTemplateAmount != null)
                {
                    // The template amount is divided by the conversion rate, the inverse of the
                    // threshold conversions above. A template amount of 20 at rate 2 gives 10.
                    var appliedDeductionAmount = flatRateDeductionTemplateAmount.Amount / expense.ImputCompanyDeviseConvRate;
                    // The deduction is capped at the calculated reimbursable amount. With 10 to
                    // deduct and 8 reimbursable, 8 is deducted and 0 remains.
                    if (appliedDeductionAmount > expense.AmountReimbursableCalculated)
                    {
                        appliedDeductionAmount = expense.AmountReimbursableCalculated;
                    }
                    expense.AmountReimbursableCalculated = expense.AmountReimbursableCalculated - appliedDeductionAmount;
                    expense.DeductionAmountApplied = appliedDeductionAmount;
                    // The effective amount is reset to the calculated amount after the deduction,
                    // and PlafondIsRaised is cleared.
                    expense.AmountReimbursableEffective = expense.AmountReimbursableCalculated;
                    expense.PlafondIsRaised = false;
                }
            }
        }
    }
}
