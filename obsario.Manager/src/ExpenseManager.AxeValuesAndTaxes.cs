/*
 * Resolves an expense's value for each category axe, keeps its rebillable flag in line with axe
 * values, and fills its tax lines. getAxeSpecificValue picks a dedicated expense field from the
 * axe's specific code, or else falls back to the expense's stored axe values.
 * updateRebillableState works on a caller-owned list of rebillability-deciding axes that persists
 * across calls, and sets IsRebillable from the top-ranked entry. fillTaxes adds an automatic tax
 * line when the category configures one, then computes the tax part of the tax-inclusive amount.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;

using obsario.Model;
using obsario.Provider;
using obsario.common.Helpers;
using obsario.Services;

#endregion

namespace obsario.Manager
{
    public partial class ExpenseManager : BaseManager, IExpenseManager, In2fManager
    {
        /// <summary>
        /// Returns text: ID fields and meal type go through ToString. An unmatched code uses the
        /// first ExpensesAxesValeurs entry for this AxeID, preferring its AxeValeurID over its free
        /// Value, and yields null when no entry matches.
        /// </summary>
        private string getAxeSpecificValue(AxeStatusInCategModel item, ExpenseModel expense)
        {
            return item.Axe.CategTypeSpecificCode switch
            {
                "AxeCatSpeVehicule" => expense.AxeVehiculeID?.ToString(),
                "AxeCatSpeFuelVehicule" => expense.FuelVehiculeID?.ToString(),
                "AxeCatSpeCompteur" => expense.AxeVehiculeMileage,
                "AxeCatSpeRoadVehicule" => expense.MileageVehiculeID?.ToString(),
                "AxeCatSpeFlightNumber" => expense.PlaneFlightNumber,
                "AxeCatSpeFlightStart" => expense.PlaneDeparture,
                "AxeCatSpeFlightStartTime" => expense.PlaneDepartureTime,
                "AxeCatSpeFlightEnd" => expense.PlaneArrival,
                "AxeCatSpeFlightEndTime" => expense.PlaneArrivalTime,
                "AxeCatSpeFlightCompany" => expense.PlaneCompany,
                "AxeCatSpeFuelVolume" => expense.FuelVolume,
                "AxeCatSpeFuelCompteur" => expense.FuelMileage,
                "AxeCatSpeHotelCheckInDate" => expense.HotelCheckInDate,
                "AxeCatSpeHotelNbNights" => expense.HotelNights,
                "AxeCatSpeHotelTaxAmount" => expense.HotelTaxAmount,
                "AxeCatSpeTipAmount" => expense.TipAmount,
                "AxeCatSpeCarRentMarque" => expense.RentalCarBrand,
                "AxeCatSpeCarRentModel" => expense.RentalCarModel,
                "AxeCatSpeCarRentCompany" => expense.RentalCarCompany,
                "AxeCatSpeRestoInternalGuests" => expense.MealInternalGuests,
                "AxeCatSpeRestoMealType" => expense.MealType?.ToString(),
                "AxeCatSpeRestoExternalGuests" => expense.MealExternalGuests,
                "AxeCatSpeTrainNumTrain" => expense.TrainNumber,
                "AxeCatSpeTrainStart" => expense.TrainDeparture,
                "AxeCatSpeTrainEnd" => expense.TrainArrival,
                "AxeCatSpeVisitedPlace" => expense.VisitedPlace,
                "AxeCatSpeChosenPlace" => expense.ChosenPlace,
                "AxeCatSpeAppliedRate" => expense.AppliedRate,
                "AxeCatSpeTrainStartTime" => expense.TrainDepartureTime,
                "AxeCatSpeTrainEndTime" => expense.TrainArrivalTime,
                "AxeCatSpeCarRentStart" => expense.RentalCarDeparture,
                "AxeCatSpeCarRentEnd" => expense.RentalCarArrival,
                "AxeCatSpeCarRentStartTime" => expense.RentalCarDepartureTime,
                "AxeCatSpeCarRentEndTime" => expense.RentalCarArrivalTime,
                _ => expense.ExpensesAxesValeurs.FirstOrDefault(r => r.AxeID == item.AxeID)?.AxeValeurID != null
                    ? expense.ExpensesAxesValeurs.FirstOrDefault(r => r.AxeID == item.AxeID)?.AxeValeurID?.ToString()
                    : expense.ExpensesAxesValeurs.FirstOrDefault(r => r.AxeID == item.AxeID)?.Value,
            };
        }

        /// <summary>
        /// The airs list holds one (axe, value) pair per axe whose value impacts rebillability;
        /// reusing it across calls lets earlier axes compete with later ones.
        /// </summary>
        private void updateRebillableState(ExpensesAxesValeurModel item, AxeStatusInCategModel st, ExpenseModel expense, List<Tuple<AxeStatusInCategModel, AxeValeurModel>> airs)
        {
            // Dropping the old pair for this axe means a changed value replaces it instead of
            // leaving a stale duplicate.
            var existing = airs.FirstOrDefault(r => r.Item1.Axe.ID == item.AxeID);
            if (existing != null)
                airs.Remove(existing);
            AxeValeurModel av = null;
            // A null AxeValeurID is looked up as 0; if no value comes back, nothing is added and
            // only the removal takes effect.
            av = this.axeProvider.GetAxeValeur<AxeValeurModel>(item.AxeValeurID.GetValueOrDefault());
            if (av?.ImpactRebillableValue == "NotRebillable" || av?.ImpactRebillableValue == "Rebillable")
                airs.Add(new Tuple<AxeStatusInCategModel, AxeValeurModel>(st, av));
            // Lowest RankOrder wins, then lowest ImpactRebillableRankOrder, with a missing one
            // counted as 999. Example: two axes with RankOrder 1 and ranks 2 and null, so the
            // rank-2 axe decides.
            var maxByRank = airs.OrderBy(r => r.Item1.Axe.RankOrder).ThenBy(r => r.Item1.Axe.ImpactRebillableRankOrder.GetValueOrDefault(999)).FirstOrDefault();
            // An empty list leaves IsRebillable as it was.
            if (maxByRank == null)
                return;
            switch (maxByRank.Item2.ImpactRebillableValue)
            {
                case "NotRebillable":
                    expense.IsRebillable = false;
                    break;
                case "Rebillable":
                    expense.IsRebillable = true;
                    break;
            }
        }

        private void fillTaxes(ExpenseModel expense, ExpenseCategoryModel categ)
        {
            // Existing tax lines are never recalculated, so the loop below only sees the line
            // added here.
            if (expense.ExpenseTaxes.Any()) return; // already loaded

            var taxe = this.taxManager.GetTaxe(categ.ExpenseReportTypeID);
            if (!taxe.Activated) return;

            if (categ.TaxAutoCalculationID.GetValueOrDefault() > 0)
            {
                // First throws if the configured ID is not among this tax's types.
                TaxTypeModel type = taxe.TaxTypes.First(tt => tt.ID == categ.TaxAutoCalculationID.Value);
                // Takes the latest rate starting on or before the expense date: with rates from
                // January and July, a March expense gets January's.
                TaxRateModel rate = type.Rates?.Where(rate => rate.AppliesFrom <= expense.ExpenseDate).OrderByDescending(rate => rate.AppliesFrom).FirstOrDefault();
                if (rate == null)
                {
                    this.traceService.Error(String.Format("No rates found on TaxType {0}. Please check taxes configuration", type.ID));
                    return;
                }
                // Amounts are zero here and are computed in the loop below.
                expense.ExpenseTaxes.Add(new ExpenseTaxeModel() { Rate = rate.Rate, Amount = 0, AmountTTC = 0 });
            }

            foreach (var item in expense.ExpenseTaxes)
            {
                // Hotel tax and tip are excluded from the base; decimal.Parse throws on
                // non-numeric text.
                decimal ttcRef = expense.AmountTTC.GetValueOrDefault();
                if (!String.IsNullOrEmpty(expense.HotelTaxAmount))
                    ttcRef = ttcRef - decimal.Parse(expense.HotelTaxAmount);
                if (!String.IsNullOrEmpty(expense.TipAmount))
                    ttcRef = ttcRef - decimal.Parse(expense.TipAmount);

                // Extracts tax from an inclusive amount: ttcRef 120 at Rate 0.2 gives 120 / 1.2 *
                // 0.2 = 20, with precision 2.
                item.Amount = DecimalHelper.Fix((ttcRef / (1 + item.Rate)) * item.Rate, 2);
                item.AmountTTC = ttcRef;
            }
        }
    }
}
