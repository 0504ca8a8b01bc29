/*
 * Derives computed fields of an expense in place on the ExpenseModel passed in. It extracts
 * automatic tax lines from the tax-inclusive amount, applies a fixed forfeit amount, prices
 * mileage from a progressive per-vehicle scale or a flat per-km rate, and sets the incomplete flag
 * from the category's field rules. fillTaxes and updateIncompleteState both read AmountTTC, so
 * their results depend on any amount set earlier by the forfeit or mileage helpers. The three
 * public methods hand mission-order queries straight to expenseProvider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using obsario.common;
using obsario.Model;
using obsario.Provider;
using obsario.Manager;
using obsario.Model.Enum;

namespace obsario.Manager
{
    public partial class ExpenseManager : BaseManager, IExpenseManager, In2fManager
    {
        /// <summary>
        /// Calcul et ajoute les taxes automatiques pour la depense
        /// </summary>
        private void fillTaxes(ExpenseModel expense, ExpenseCategoryModel categ)
        {
            // Any existing tax line blocks the whole computation, so lines already present are
            // never recalculated, even if the amount has changed since they were made.
            if (!expense.ExpenseTaxes.Any()) // On calcul les taxes que si on l'a deja pas fait
            {
                // The tax configuration is chosen by the category's report type, not by the
                // category itself.
                TaxModel fullTax = taxManager.GetTaxe(categ.ExpenseReportTypeID);

                if (fullTax.Activated) //Si la taxe n'est pas activée, on ne calcule pas la taxe
                {
                    if (categ.TaxAutoCalculationID > 0)
                    {
                        // First throws if the configured tax type ID is not among the tax types,
                        // so a stale category setting fails here.
                        var taxe = fullTax.TaxTypes.First(tt => tt.ID == categ.TaxAutoCalculationID.Value);
                        // No tax line is added when no rate has started yet on the expense date.
                        var taxeRate = taxe.Rates.Where(rate => rate.AppliesFrom <= expense.ExpenseDate).OrderByDescending(rate => rate.AppliesFrom).FirstOrDefault();

                        // The line is created with zero amounts; the loop below fills them in.
                        if (taxeRate != null)
                            expense.ExpenseTaxes.Add(new ExpenseTaxeModel
                            {
                                Rate = taxeRate.Rate,
                                Amount = 0,
                                AmountTTC = 0
                            });
                    }

                    // Because this block only runs when the list started empty, the loop covers at
                    // most the single line added just above.
                    foreach (ExpenseTaxeModel tax in expense.ExpenseTaxes)
                    {
                        // Hotel tax and tip are removed from the base before tax is extracted.
                        // decimal.Parse throws on text that is not a number in the current
                        // culture.
                        decimal amountTTC = (expense.AmountTTC ?? 0);

                        if (expense.HotelTaxAmount != null && expense.HotelTaxAmount != "")
                            amountTTC -= decimal.Parse(expense.HotelTaxAmount);
                        if (expense.TipAmount != null && expense.TipAmount != "")
                            amountTTC -= decimal.Parse(expense.TipAmount);
                        // Extracts the tax contained in a tax-inclusive amount, with Rate as a
                        // fraction: for a base of 120 and a rate of 0.2, 120 / 1.2 = 100, times
                        // 0.2 gives 20.
                        tax.Amount = (amountTTC / (1 + tax.Rate)) * tax.Rate;
                        tax.Amount = CommonHelper.Fix(tax.Amount, 2);
                        // The line's AmountTTC holds the base after deductions, not the expense
                        // total.
                        tax.AmountTTC = amountTTC;
                    }
                }
            }
        }

        /// <summary>
        /// Met a jour le statut incomplet de la depense
        /// </summary>
        private void updateIncompleteState(ExpenseModel expense, ExpenseCategoryModel categ, UserModel user)
        {
            // Rules are checked in a fixed order and the method returns at the first one that
            // flags the expense. Each check overwrites IsIncomplete, so a passing check resets it
            // to false. If no check runs, the previous value is kept and the early returns honour
            // it.
            IncompleteStateFilters filters = new IncompleteStateFilters();
            filters.user = user;
            filters.categ = categ;

            AxeStatusInCategModel fvAmount, fvExpenseDate, fvReceipts, fvComment, fvDescription, fvTaxAmount;

            // Amount and date count as required when the category has no rule for them. Every
            // later field is checked only when a rule exists and its status is "Mandatory".
            if ((fvAmount = filters.categ.AxeStatus.FirstOrDefault(filters.IsAmountStatus)) == null || fvAmount != null && fvAmount.Status == "Mandatory")
                expense.IsIncomplete = expense.AmountTTC == null;
            if (expense.IsIncomplete ?? false)
                return;

            if ((fvExpenseDate = filters.categ.AxeStatus.FirstOrDefault(filters.IsExpenseDateStatus)) == null || fvExpenseDate != null && fvExpenseDate.Status == "Mandatory")
                expense.IsIncomplete = expense.ExpenseDate == null;
            if (expense.IsIncomplete ?? false)
                return;

            if ((fvReceipts = filters.categ.AxeStatus.FirstOrDefault(filters.IsReceiptsStatus)) != null && fvReceipts.Status == "Mandatory")
            {
                // A positive Amount is a threshold converted with the expense's rate. With a
                // threshold of 50 and a rate of 1.1, receipts are required only when AmountTTC >=
                // 55. A null AmountTTC or rate makes the comparison false, so the expense is not
                // flagged.
                if (fvReceipts.Amount != null && fvReceipts.Amount > 0)
                    expense.IsIncomplete = expense.AmountTTC >= fvReceipts.Amount * expense.ImputCompanyDeviseConvRate && !expense.Receipts.Any();
                else
                    expense.IsIncomplete = !expense.Receipts.Any();
            }
            if (expense.IsIncomplete ?? false)
                return;

            if ((fvComment = filters.categ.AxeStatus.FirstOrDefault(filters.IsCommentStatus)) != null && fvComment.Status == "Mandatory")
            {
                if (fvComment.Amount != null && fvComment.Amount > 0)
                    expense.IsIncomplete = expense.AmountTTC >= fvComment.Amount * expense.ImputCompanyDeviseConvRate && String.IsNullOrEmpty(expense.Comment);
                else
                    expense.IsIncomplete = String.IsNullOrEmpty(expense.Comment);
            }
            if (expense.IsIncomplete ?? false)
                return;

            if ((fvDescription = filters.categ.AxeStatus.FirstOrDefault(filters.IsDescriptionStatus)) != null && fvDescription.Status == "Mandatory")
            {
                if (fvDescription.Amount != null && fvDescription.Amount > 0)
                    expense.IsIncomplete = expense.AmountTTC >= fvDescription.Amount * expense.ImputCompanyDeviseConvRate && String.IsNullOrEmpty(expense.Description);
                else
                    expense.IsIncomplete = String.IsNullOrEmpty(expense.Description);
            }
            if (expense.IsIncomplete ?? false)
                return;

            // The pre-approval rule is kept on filters.pmStatus. A value counts as present when
            // any axis value matches IsPreApprovalValue.
            if ((filters.pmStatus = filters.categ.AxeStatus.FirstOrDefault(filters.IsPreApprovalStatus)) != null && filters.pmStatus.Status == "Mandatory")
            {
                if (filters.pmStatus.Amount != null && filters.pmStatus.Amount > 0)
                    expense.IsIncomplete = expense.AmountTTC >= filters.pmStatus.Amount * expense.ImputCompanyDeviseConvRate && !expense.ExpensesAxesValeurs.Any(filters.IsPreApprovalValue);
                else
                    expense.IsIncomplete = !expense.ExpensesAxesValeurs.Any(filters.IsPreApprovalValue);
            }
            if (expense.IsIncomplete ?? false)
                return;

            // The tax rule is satisfied only by a tax line that passes HasTaxAmount, not merely by
            // a tax line existing.
            if ((fvTaxAmount = filters.categ.AxeStatus.FirstOrDefault(filters.IsTaxAmountStatus)) != null && fvTaxAmount.Status == "Mandatory")
            {
                if (fvTaxAmount.Amount != null && fvTaxAmount.Amount > 0)
                    expense.IsIncomplete = expense.AmountTTC >= fvTaxAmount.Amount * expense.ImputCompanyDeviseConvRate && !expense.ExpenseTaxes.Any(IncompleteStateFilters.HasTaxAmount);
                else
                    expense.IsIncomplete = !expense.ExpenseTaxes.Any(IncompleteStateFilters.HasTaxAmount);
            }
            if (expense.IsIncomplete ?? false)
                return;

            //User-defined axes
            foreach (AxeStatusInCategModel item in filters.categ.AxeStatus.Where(filters.IsUserAxeStatus).OrderBy(IncompleteStateFilters.GetOrder).ToList())
            {
                // User axes are visited in GetOrder order. An axis is filled when any axis value
                // on the expense carries its AxeID, and the first missing one stops the method.
                if (item.Status == "Mandatory")
                {
                    if (item.Amount != null && item.Amount > 0)
                        expense.IsIncomplete = expense.AmountTTC >= item.Amount * expense.ImputCompanyDeviseConvRate && !expense.ExpensesAxesValeurs.Any(m => item.AxeID == m.AxeID);
                    else
                        expense.IsIncomplete = !expense.ExpensesAxesValeurs.Any(m => item.AxeID == m.AxeID);
                    if (expense.IsIncomplete ?? false)
                        return;
                }
            }

            //Specific axes
            foreach (AxeStatusInCategModel item in filters.categ.AxeStatus.Where(filters.IsSpecificAxeStatus).OrderBy(IncompleteStateFilters.GetOrder).ToList())
            {
                // Specific axes are read through getAxeSpecificValue; a null or empty string
                // counts as missing.
                if (item.Status == "Mandatory")
                {
                    if (item.Amount != null && item.Amount > 0)
                        expense.IsIncomplete = expense.AmountTTC >= item.Amount * expense.ImputCompanyDeviseConvRate && string.IsNullOrEmpty(this.getAxeSpecificValue(item, expense));
                    else
                        expense.IsIncomplete = string.IsNullOrEmpty(this.getAxeSpecificValue(item, expense));
                    if (expense.IsIncomplete ?? false)
                        return;
                }
            }
        }

        /// <summary>
        /// Met a jour le montant si on a choisi forfait ou maximum
        /// </summary>
        private void updateLimitOrForfeit(ExpenseModel expense, ExpenseCategoryModel categ)
        {
            // limit_qty stays 1 and serves only as the conversion rate written for forfeits.
            int limit_qty = 1;
            List<ExpenseForfeit> ExpenseForfeits = new List<ExpenseForfeit>();

            // Flattens every axis limit into per-axis-value forfeit amounts.
            if (categ?.AxeLimits != null)
            {
                foreach (var v in categ.AxeLimits.SelectMany(al => al.ExpenseCategoryAxeValeurForfeits))
                {
                    ExpenseForfeits.Add(new ExpenseForfeit { Amount = v.ForfeitAmount, AxeValeurID = v.AxeValeurID });
                }
            }

            if (categ.LimitOrForfeitOrNone == "Forfeit")
            {
                int forfeitQty = 1;
                // Quantity applies only when the category enables it; a missing quantity counts as
                // 1.
                if (categ.ForfeitWithQuantity ?? false)
                    forfeitQty = expense.ForfeitQty ?? 1;

                // The first forfeit, in AxeLimits order, whose axis value is selected on the
                // expense wins; otherwise the category's ForfeitAmount is used. A forfeit of 25
                // with quantity 3 gives 75.
                var foundForfeit = ExpenseForfeits.FirstOrDefault(v => expense.ExpensesAxesValeurs.Any(r => r.AxeValeurID == v.AxeValeurID));
                expense.AmountTTC = (foundForfeit != null ? foundForfeit.Amount : categ.ForfeitAmount) * forfeitQty;
                // The forfeit is expressed in the company currency, so the currency is switched to
                // it with a rate of 1. Both reimbursable amounts equal the total.
                expense.DeviseID = expense.ImputCompanyDeviseID;
                expense.ImputCompanyDeviseConvRate = limit_qty;
                expense.AmountReimbursableCalculated = expense.AmountTTC;
                expense.AmountReimbursableEffective = expense.AmountTTC;
                return;
            }

            if (categ.LimitOrForfeitOrNone == "Limit")
            {
                updateLimits(expense, categ);
            }
        }

        private void updateLimits(ExpenseModel expense, ExpenseCategoryModel categ)
        {
        }

        /// <summary>
        /// Met a jour le montant si on a coche indemnité kilometrique
        /// </summary>
        private void updateMileage(ExpenseModel expense, UserModel user)
        {
            decimal? kmlength;

            // Without a vehicle or a date the amount is left untouched.
            if (expense.MileageVehiculeID == null || expense.ExpenseDate == null)
                return;

            kmlength = expense.MileageDistance;

            // Home-to-work distance is removed once per home leg. For 30 km with a 10 km commute
            // and both flags set, 10 km remain; negatives clamp to 0.
            if (expense.MileageIsStartedFromHome ?? false)
                kmlength = kmlength - user.HomeWorkDistance;
            if (expense.MileageIsReturnedToHome ?? false)
                kmlength = kmlength - user.HomeWorkDistance;

            if (kmlength < 0)
                kmlength = 0;

            // A null distance, or a null HomeWorkDistance on a flagged leg, clears the amount.
            if (kmlength == null)
            {
                expense.AmountTTC = null;
                return;
            }

            // The distance is fixed to one decimal before pricing.
            kmlength = CommonHelper.Fix((decimal)kmlength, 1);

            VehiculeModel vehicle = vehicleProvider.GetVehicle((int)expense.MileageVehiculeID);

            if (vehicle.VehiculeBaremKmID != null)
            {
                //indemnité kilometrique kilometrique avec barème
                expense.MileageRateImputed = null;
                // Keeps the scale rows that match the vehicle's horsepower range and type and that
                // are in force on the expense date.
                List<VehiculeBaremKmValuesModel> currentBarem = appManager.GetBarem((int)vehicle.VehiculeBaremKmID).Where(b => b.NbCvFrom <= vehicle.NbChevaux
                                                                                                                                && b.NbCvUntil >= vehicle.NbChevaux
                                                                                                                                && vehicle.VehiculeTypeID == b.VehiculeTypeID
                                                                                                                                && b.AppliesFrom <= expense.ExpenseDate.Value.Date
                                                                                                                                && (b.AppliesUntil == null || b.AppliesUntil >= expense.ExpenseDate.Value.Date)).ToList();
                if (currentBarem.Any())
                {
                    //à cause de Kmstart/End qui sont int et plusieurs appels de fonction (pendant les calculs et après (barèmeIK.js))
                    decimal previousDistance = this.GetDistanceDone((int)expense.MileageVehiculeID, (DateTime)expense.ExpenseDate, expense.AffectedUserID, expense.ID) ?? decimal.Zero;
                    if (vehicle.VehiculePersoPeriodeInit == expense.ExpenseDate.Value.Year)
                        previousDistance = previousDistance + (vehicle.VehiculePersoNbKmInit ?? 0);
                    previousDistance = CommonHelper.Fix(previousDistance, 1);

                    // When no bracket covers the previous distance, the next bracket above it is
                    // used; beyond the last bracket nothing more is counted.
                    int i = currentBarem.FindIndex(ba => ba.Kmstart <= previousDistance && ba.KmEnd >= previousDistance);
                    if (i < 0)
                        i = currentBarem.FindIndex(ba => ba.Kmstart > previousDistance);

                    decimal totalAmountKm = 0;
                    decimal? nbKmToConsume = kmlength;
                    // Kilometres are consumed bracket by bracket. With brackets 0–5000 at 0.6 and
                    // 5000–20000 at 0.35, 4900 km already done and a 200 km trip: 100 km in the
                    // first bracket give 60 and 100 km in the second give 35, for a total of 95.
                    while (nbKmToConsume > 0 && i >= 0 && i < currentBarem.Count)
                    {
                        VehiculeBaremKmValuesModel kmRange = currentBarem[i];

                        decimal startDistanceToConsider = Math.Max((decimal)kmRange.Kmstart, previousDistance);
                        decimal nbKmConsumed = CommonHelper.Fix(Math.Min((decimal)kmRange.KmEnd, previousDistance + kmlength ?? (decimal)0) - startDistanceToConsider, 1);

                        totalAmountKm += kmRange.Amount * nbKmConsumed;

                        i++;
                        nbKmToConsume -= nbKmConsumed;
                    }

                    // The scale total is divided by the conversion rate to express it in the
                    // expense currency; .Value throws if that rate is null.
                    expense.AmountTTC = CommonHelper.Fix(totalAmountKm / expense.ImputCompanyDeviseConvRate.Value, 2);
                    return;
                }
                else
                {
                    //aucun barème trouvé
                    expense.AmountTTC = 0;
                    // When no scale row applies, the amount becomes zero rather than null.
                    return;
                }
            }

            //indemnité kilometrique manuelle
            if (vehicle.IndemniteKm != null)
            {
                // A rate set on the vehicle overrides the expense's rate; otherwise any rate
                // already on the expense is kept.
                expense.MileageRateImputed = vehicle.IndemniteKm;
            }

            if (expense.MileageRateImputed != null)
            {
                // Rounds half away from zero to cents: 0.35 × 12.5 = 4.375 gives 4.38.
                expense.AmountTTC = Math.Round((decimal)expense.MileageRateImputed * (decimal)kmlength, 2, MidpointRounding.AwayFromZero);
            }
        }

        /// <summary>
        /// These three methods add no logic and return the provider's result as is.
        /// </summary>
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
    }
}
