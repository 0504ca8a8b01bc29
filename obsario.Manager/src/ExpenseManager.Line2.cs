/*
 * Builds a one-line, human-readable detail string for an expense, chosen by its category name:
 * routes and times for travel, vehicle identity and mileage for car costs, nights and amounts for
 * hotels, guests for meals, time and rate for interventions, and a rate breakdown for per diems.
 * Most cases fill two buffers, `line2` for the main facts and `vehiculeInf` for secondary ones,
 * and then merge them as "main (secondary)". Units and amount formatting come from the connected
 * user when it is the expense's affected user, and otherwise from `userProvider`. Labels come from
 * `translationProvider` or `getTrad` for the given culture, and currency symbols from `getDevise`.
 */
using System;
using System.Dynamic;
using System.Globalization;
using System.Linq;
using obsario.common;
using obsario.common.Helpers;
using obsario.Model;
using obsario.Model.Enum;

namespace obsario.Manager;

public partial class ExpenseManager : BaseManager, IExpenseManager, In2fManager
{
    /// <summary>
    /// Returns an empty string for a null or unrecognised category. `mileageRebillablePrice` and
    /// `isRebillableExport` are read only by the "Km" case, to swap the stored per-unit rate for a
    /// derived one.
    /// </summary>
    private string getLine2(ExpenseModel e, string categType, string culture, decimal? mileageRebillablePrice, bool isRebillableExport)
    {
        // Both buffers start empty rather than null, so the `IsNullOrEmpty` checks and `+=`
        // appends below work without extra guards.
        var line2 = string.Empty;
        var vehiculeInf = string.Empty;
        if (categType == null)
            return line2;
        // Any NullReferenceException from a missing related object is swallowed, and the method
        // returns whatever `line2` held at that moment. Other exceptions, such as a
        // FormatException from `decimal.Parse`, are not caught here and reach the caller.
        try
        {
            switch (categType)
            {
                // The route is written only when both departure and arrival exist. Each end
                // optionally carries its time, e.g. "Paris (08:00) => Rome (10:05)".
                case "Plane":
                    if (!string.IsNullOrEmpty(e.PlaneDeparture) && !string.IsNullOrEmpty(e.PlaneArrival))
                    {
                        var planeDeparture = e.PlaneDeparture;
                        var planeArrival = e.PlaneArrival;
                        if (!string.IsNullOrEmpty(e.PlaneDepartureTime))
                            planeDeparture += $" ({e.PlaneDepartureTime})";
                        if (!string.IsNullOrEmpty(e.PlaneArrivalTime))
                            planeArrival += $" ({e.PlaneArrivalTime})";
                        line2 += $"{planeDeparture} => {planeArrival}";
                    }

                    // The flight-number label is a translated template whose "{{number}}"
                    // placeholder is replaced. The airline name then follows after " / ", or
                    // stands alone when there is no flight number.
                    if (!string.IsNullOrEmpty(e.PlaneFlightNumber))
                        vehiculeInf = translationProvider.GetAppTranslation("EXPENSE_CATEG_PLANE_FLIGHT_NUMBER", culture).Replace("{{number}}", e.PlaneFlightNumber);
                    if (!string.IsNullOrEmpty(e.PlaneCompany))
                    {
                        if (!string.IsNullOrEmpty(vehiculeInf))
                            vehiculeInf += " / ";
                        vehiculeInf += e.PlaneCompany;
                    }

                    // Flight details go in parentheses after the route. When there is no route,
                    // they become the whole line.
                    if (!string.IsNullOrEmpty(line2))
                    {
                        if (!string.IsNullOrEmpty(vehiculeInf))
                            line2 += $" ({vehiculeInf})";
                    }
                    else
                        line2 = vehiculeInf;

                    break;
                case "Train":
                    // Same layout as "Plane", except the secondary part holds only the translated
                    // train-number template.
                    if (!string.IsNullOrEmpty(e.TrainDeparture) && !string.IsNullOrEmpty(e.TrainArrival))
                    {
                        var trainDeparture = e.TrainDeparture;
                        var trainArrival = e.TrainArrival;
                        if (!string.IsNullOrEmpty(e.TrainDepartureTime))
                            trainDeparture += $" ({e.TrainDepartureTime})";
                        if (!string.IsNullOrEmpty(e.TrainArrivalTime))
                            trainArrival += $" ({e.TrainArrivalTime})";
                        line2 += $"{trainDeparture} => {trainArrival}";
                    }

                    if (!string.IsNullOrEmpty(e.TrainNumber))
                        vehiculeInf = translationProvider.GetAppTranslation("EXPENSE_CATEG_TRAIN_NUMBER", culture).Replace("{{number}}", e.TrainNumber);

                    if (!string.IsNullOrEmpty(line2))
                    {
                        if (!string.IsNullOrEmpty(vehiculeInf))
                            line2 += $" ({vehiculeInf})";
                    }
                    else
                        line2 = vehiculeInf;

                    break;
                case "CarRent":
                    // The route is built as for trains and planes. The brand is then appended as
                    // is, while model and company get a " " or " - " separator only when `line2`
                    // already has text, e.g. "BrandX Model3 - RentCo" when there is no route.
                    if (!string.IsNullOrEmpty(e.RentalCarDeparture) && !string.IsNullOrEmpty(e.RentalCarArrival))
                    {
                        var rentalCarDeparture = e.RentalCarDeparture;
                        var rentalCarArrival = e.RentalCarArrival;
                        if (!string.IsNullOrEmpty(e.RentalCarDepartureTime))
                            rentalCarDeparture += $" ({e.RentalCarDepartureTime})";
                        if (!string.IsNullOrEmpty(e.RentalCarArrivalTime))
                            rentalCarArrival += $" ({e.RentalCarArrivalTime})";
                        line2 += $"{rentalCarDeparture} => {rentalCarArrival}";
                    }

                    if (!string.IsNullOrEmpty(e.RentalCarBrand))
                        line2 += $"{e.RentalCarBrand}";
                    if (!string.IsNullOrEmpty(e.RentalCarModel))
                        line2 += $"{(string.IsNullOrEmpty(line2) ? string.Empty : " ")}{e.RentalCarModel}";
                    if (!string.IsNullOrEmpty(e.RentalCarCompany))
                        line2 += $"{(string.IsNullOrEmpty(line2) ? string.Empty : " - ")}{e.RentalCarCompany}";

                    break;
                case "Hotel":
                    // A count of exactly "1" selects the singular translation key. Any other
                    // non-empty string, including "0" or "2", uses the plural key. The count
                    // string is inserted unchanged.
                    if (!string.IsNullOrEmpty(e.HotelNights))
                    {
                        if (e.HotelNights == "1")
                            line2 += translationProvider.GetAppTranslation("EXPENSE_CATEG_HOTEL_NIGHT", culture).Replace("{{count}}", e.HotelNights);
                        else
                            line2 += translationProvider.GetAppTranslation("EXPENSE_CATEG_HOTEL_NIGHTS", culture).Replace("{{count}}", e.HotelNights);
                    }

                    if (!string.IsNullOrEmpty(e.HotelTaxAmount))
                    {
                        // The affected user is needed because `context.FormatAmount` takes a user,
                        // presumably for its currency placement, and it avoids a provider lookup
                        // when that user is the connected one.
                        var user = connectedUser.ID == e.AffectedUserID ? connectedUser : userProvider.GetUser(e.AffectedUserID);
                        // Both "." and "," are turned into the current culture's decimal
                        // separator, so "12.5" and "12,5" both parse as 12.5. A value holding both
                        // characters, such as "1,234.5", ends up with two separators and throws.
                        var amount = decimal.Parse(e.HotelTaxAmount.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                        line2 += (string.IsNullOrEmpty(line2) ? string.Empty : " - ") + translationProvider.GetAppTranslation("EXPENSE_CATEG_HOTEL_TAX_AMOUNT", culture).Replace("{{amount}}", context.FormatAmount(user, amount, getDevise(e.DeviseID).Sigle, false, "Default", "0.00"));
                    }

                    // The tip is joined to any nights or tax text with " - ", using the same
                    // parsing and formatting as the tax amount.
                    if (!string.IsNullOrEmpty(e.TipAmount))
                    {
                        var user = connectedUser.ID == e.AffectedUserID ? connectedUser : userProvider.GetUser(e.AffectedUserID);
                        var amount = decimal.Parse(e.TipAmount.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                        line2 += (string.IsNullOrEmpty(line2) ? string.Empty : " - ") + translationProvider.GetAppTranslation("EXPENSE_CATEG_TIP_AMOUNT", culture).Replace("{{amount}}", context.FormatAmount(user, amount, getDevise(e.DeviseID).Sigle, false, "Default", "0.00"));
                    }

                    break;
                case "Resto":
                    // External guests come first, then internal guests after " / ". Line breaks
                    // and ", " inside each list also become " / ", so "Ann, Bob\nCid" becomes "Ann
                    // / Bob / Cid".
                    if (!string.IsNullOrEmpty(e.MealExternalGuests))
                        line2 = e.MealExternalGuests.Replace("\n", " / ").Replace(", ", " / ");
                    if (!string.IsNullOrEmpty(e.MealInternalGuests))
                    {
                        if (!string.IsNullOrEmpty(line2))
                            line2 += " / ";
                        line2 += e.MealInternalGuests.Replace("\n", " / ").Replace(", ", " / ");
                    }

                    if (!string.IsNullOrEmpty(e.TipAmount))
                    {
                        var user = connectedUser.ID == e.AffectedUserID ? connectedUser : userProvider.GetUser(e.AffectedUserID);
                        var amount = decimal.Parse(e.TipAmount.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                        line2 += (string.IsNullOrEmpty(line2) ? string.Empty : " - ") + translationProvider.GetAppTranslation("EXPENSE_CATEG_TIP_AMOUNT", culture).Replace("{{amount}}", context.FormatAmount(user, amount, getDevise(e.DeviseID).Sigle, false, "Default", "0.00"));
                    }

                    break;
                case "Fuel":
                    // The mileage unit label follows the affected user's distance setting: the
                    // "KM" key when that user measures in kilometres, otherwise "MILES".
                    if (!string.IsNullOrEmpty(e.FuelMileage))
                    {
                        var isKm = connectedUser.ID == e.AffectedUserID ? connectedUser.DistanceMeasureIsKm : userProvider.GetUserLight(e.AffectedUserID).DistanceMeasureIsKm;
                        vehiculeInf = e.FuelMileage + " " + translationProvider.GetAppTranslation(isKm ? "KM" : "MILES", culture);
                    }

                    // When a mileage text exists, " :" is appended, so vehicle identity reads like
                    // "12000 km : Brand Model Plate". The vehicle already attached to the expense
                    // is preferred, and `getVehiculeFromCache` is used only when none is attached.
                    if (e.FuelVehiculeID.HasValue)
                    {
                        vehiculeInf += string.IsNullOrEmpty(vehiculeInf) ? string.Empty : " :";
                        VehiculeModel vehicule = null;
                        if (e.Vehicle != null)
                            vehicule = e.Vehicle;
                        else
                            vehicule = getVehiculeFromCache(e.FuelVehiculeID.Value);
                        if (vehicule != null)
                        {
                            if (!string.IsNullOrEmpty(vehicule.Marque))
                                vehiculeInf += (string.IsNullOrEmpty(vehiculeInf) ? string.Empty : " ") + vehicule.Marque;
                            if (!string.IsNullOrEmpty(vehicule.Modele))
                                vehiculeInf += (string.IsNullOrEmpty(vehiculeInf) ? string.Empty : " ") + vehicule.Modele;
                            if (!string.IsNullOrEmpty(vehicule.Immatriculation))
                                vehiculeInf += (string.IsNullOrEmpty(vehiculeInf) ? string.Empty : " ") + vehicule.Immatriculation;
                        }
                    }

                    // The volume unit is the affected user's configured unit name. When that name
                    // is empty, it falls back to "Liter" or "Gallon" from the liter flag. The
                    // translation key is the upper-cased unit plus "_SHORT", e.g. "LITER_SHORT".
                    if (!string.IsNullOrEmpty(e.FuelVolume))
                    {
                        var volumeUnit = "";
                        var volumeIsLiter = false;
                        if (connectedUser.ID == e.AffectedUserID)
                        {
                            volumeUnit = connectedUser.VolumeMeasureUnit;
                            volumeIsLiter = connectedUser.VolumeMeasureIsLiter;
                        }
                        else
                        {
                            var affectedUser = userProvider.GetUserLight(e.AffectedUserID);
                            volumeUnit = affectedUser.VolumeMeasureUnit;
                            volumeIsLiter = affectedUser.VolumeMeasureIsLiter;
                        }

                        if (string.IsNullOrEmpty(volumeUnit))
                            volumeUnit = volumeIsLiter ? "Liter" : "Gallon";

                        line2 = e.FuelVolume + " " + translationProvider.GetAppTranslation($"{volumeUnit.ToUpper()}_SHORT", culture);

                        // The unit price is the total divided by the parsed volume, e.g. 60 / 40 =
                        // 1.5, formatted with "0.00" as "1.50". It is skipped when the total is
                        // missing or not positive, or when the volume parses to zero or less,
                        // which also avoids dividing by zero.
                        if (e.AmountTTC.HasValue && e.AmountTTC.Value > 0)
                        {
                            var qty = decimal.Parse(e.FuelVolume.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                            if (qty > 0)
                            {
                                // For another user, a null `CurrencyBeforeAmount` counts as false.
                                // This overload of `FormatAmount` receives only that flag instead
                                // of a user object.
                                var currencyBefore = connectedUser.ID != e.AffectedUserID ? userProvider.GetUserLight(e.AffectedUserID).CurrencyBeforeAmount ?? false : connectedUser.CurrencyBeforeAmount;
                                line2 += " x " + context.FormatAmount(currencyBefore, e.AmountTTC.Value / qty, getDevise(e.DeviseID).Sigle, false, "Default", "0.00");
                            }
                        }
                    }

                    // Volume and price form the main text and vehicle details go in parentheses.
                    // When there is no volume, the vehicle text alone is used.
                    if (string.IsNullOrEmpty(line2))
                        line2 = vehiculeInf;
                    else if (!string.IsNullOrEmpty(vehiculeInf))
                        line2 += $" ({vehiculeInf})";

                    break;
                case "Inter":
                    // The quantity is formatted with "0.##", e.g. 2.5 gives "2.5". For "HOURS" it
                    // is instead converted to hours and minutes: 2.5 gives "2:30".
                    if (e.TimeQuantity.HasValue && e.TimeQuantity.Value > 0)
                    {
                        var quantity = e.TimeQuantity.Value.ToString("0.##");
                        if (e.TimePeriod == "HOURS")
                        {
                            var timeSpan = TimeSpan.FromHours((double)e.TimeQuantity.Value);
                            // A leftover of 30 seconds or more rounds up to the next whole minute.
                            // For example, 0.0125 h is 45 s, plus 15 s makes 0:01:00, shown as
                            // "0:01". Below 30 seconds the seconds are simply not shown.
                            if (timeSpan.Seconds >= 30)
                                timeSpan = timeSpan.Add(new TimeSpan(0, 0, 60 - timeSpan.Seconds));
                            quantity = timeSpan.ToString(@"h\:mm");
                        }

                        // The period code itself, e.g. "HOURS", is used as the translation key and
                        // lower-cased for display.
                        line2 = quantity + " " + translationProvider.GetAppTranslation(e.TimePeriod, culture).ToLower();
                    }

                    // The rate reads like "45€ / hour", with the currency symbol placed directly
                    // after the number. When a quantity is present, the two are joined by the
                    // translated "AT" word. Any period other than "HOURS" is labelled per day.
                    if (e.TimeRate.HasValue && e.TimeRate.Value > 0)
                    {
                        if (!string.IsNullOrEmpty(line2))
                            line2 += " " + translationProvider.GetAppTranslation("AT", culture) + " ";
                        line2 += e.TimeRate.Value.ToString("0.##") + getDevise(e.DeviseID).Sigle + " / " + translationProvider.GetAppTranslation(e.TimePeriod == "HOURS" ? "HOUR" : "DAY", culture).ToLower();
                    }

                    break;
                case "Km":
                    if (e.MileageDistance.HasValue)
                    {
                        var isKm = connectedUser.ID == e.AffectedUserID ? connectedUser.DistanceMeasureIsKm : userProvider.GetUserLight(e.AffectedUserID).DistanceMeasureIsKm;
                        // In a rebillable export with a rebillable price and a positive distance,
                        // the shown rate is price divided by distance, e.g. 90 / 300 = 0.3.
                        // Otherwise it is the stored `MileageRateImputed`.
                        var rateImputed = e.MileageDistance > 0 && mileageRebillablePrice.HasValue && isRebillableExport ? mileageRebillablePrice / e.MileageDistance : e.MileageRateImputed;
                        // The distance and rate are printed with default decimal formatting, with
                        // no fixed pattern. The rate is omitted when it is missing or not
                        // positive.
                        line2 = e.MileageDistance.Value + " " + translationProvider.GetAppTranslation(isKm ? "KM" : "MILES", culture);
                        if (rateImputed.HasValue && rateImputed.Value > 0)
                            line2 += " x " + rateImputed.Value + getDevise(e.DeviseID).Sigle;
                    }

                    // Vehicle identity is brand, model and plate joined by single spaces, skipping
                    // empty parts. It is taken from the attached vehicle or else the cache, as in
                    // the fuel case.
                    if (e.MileageVehiculeID.HasValue)
                    {
                        VehiculeModel vehicule = null;
                        if (e.Vehicle != null)
                            vehicule = e.Vehicle;
                        else
                            vehicule = getVehiculeFromCache(e.MileageVehiculeID.Value);
                        if (vehicule != null)
                        {
                            if (!string.IsNullOrEmpty(vehicule.Marque))
                                vehiculeInf = vehicule.Marque;
                            if (!string.IsNullOrEmpty(vehicule.Modele))
                                vehiculeInf += (string.IsNullOrEmpty(vehiculeInf) ? string.Empty : " ") + vehicule.Modele;
                            if (!string.IsNullOrEmpty(vehicule.Immatriculation))
                                vehiculeInf += (string.IsNullOrEmpty(vehiculeInf) ? string.Empty : " ") + vehicule.Immatriculation;
                        }
                    }

                    if (string.IsNullOrEmpty(line2))
                        line2 = vehiculeInf;
                    else if (!string.IsNullOrEmpty(vehiculeInf))
                        line2 += $" ({vehiculeInf})";

                    break;
                case "Parking":
                case "Toll":
                case "CarMaintenance":
                    // "Parking", "Toll" and "CarMaintenance" share one branch that describes only
                    // the vehicle and its odometer reading. `line2` is still empty when they reach
                    // the merge step, so the vehicle text becomes the whole line.
                    if (e.AxeVehiculeID.HasValue)
                    {
                        VehiculeModel vehicule = null;
                        if (e.Vehicle != null)
                            vehicule = e.Vehicle;
                        else
                            vehicule = getVehiculeFromCache(e.AxeVehiculeID.Value);
                        if (vehicule != null)
                        {
                            if (!string.IsNullOrEmpty(vehicule.Marque))
                                vehiculeInf = vehicule.Marque;
                            if (!string.IsNullOrEmpty(vehicule.Modele))
                                vehiculeInf += (string.IsNullOrEmpty(vehiculeInf) ? string.Empty : " ") + vehicule.Modele;
                            if (!string.IsNullOrEmpty(vehicule.Immatriculation))
                                vehiculeInf += (string.IsNullOrEmpty(vehiculeInf) ? string.Empty : " ") + vehicule.Immatriculation;
                        }
                    }

                    // The reading is appended in parentheses even when no vehicle text exists, and
                    // the result then starts with a space, e.g. " (1200 km)".
                    if (!string.IsNullOrEmpty(e.AxeVehiculeMileage))
                    {
                        var isKm = connectedUser.ID == e.AffectedUserID ? connectedUser.DistanceMeasureIsKm : userProvider.GetUserLight(e.AffectedUserID).DistanceMeasureIsKm;
                        vehiculeInf += $" ({e.AxeVehiculeMileage} {translationProvider.GetAppTranslation(isKm ? "KM" : "MILES", culture)})";
                    }

                    if (string.IsNullOrEmpty(line2))
                        line2 = vehiculeInf;
                    else if (!string.IsNullOrEmpty(vehiculeInf))
                        line2 += $" ({vehiculeInf})";

                    break;
                case "PerDiem":
                    // In this case `vehiculeInf` holds the per diem breakdown, not vehicle data.
                    // Base rates are written first, then deductions with " - " and additions with
                    // " + ".
                    var currency = getDevise(e.DeviseID).Sigle;
                    var line = string.Empty;
                    // When `Rates` is null, `line` stays empty and the breakdown starts directly
                    // with any deductions.
                    if (e.ExpensePerDiemExpense?.Rates != null)
                        if (e.ExpensePerDiemType == "CalendarDayRule")
                            line = string.Join(" + ", e.ExpensePerDiemExpense.Rates.Select(r =>
                            {
                                const int nbOfMonths = 12;
                                // For "CalendarDayRule", each rate shows the calculated amount as
                                // twelfths of its base amount. For example, 50 calculated on a
                                // base of 100 gives 50 / 100 × 12 = 6, shown as "6/12 x 100 EUR
                                // (PlaceName)". When the base amount is zero, the fraction is
                                // omitted.
                                var template = r.PerDiemAmount.Amount > 0 ? (r.AmountCalculated / r.PerDiemAmount.Amount * nbOfMonths).Fix().ToString() + "/12 x " : string.Empty;
                                return template + r.PerDiemAmount.Amount + " " + currency + " (" + r.PerDiemAmount.InputPlaceName + ")";
                            }));
                        else
                        {
                            // For other types, the label comes from the first rate's variable and
                            // is translated through `getTrad` when it has a `TradCode`. The amount
                            // is the sum of `getPerdiemRateAmount` over all rates, shown as one
                            // total.
                            var code = e.ExpensePerDiemExpense.Rates.FirstOrDefault()?.PerDiemVariable.TradCode;
                            var variable = code == null ? e.ExpensePerDiemExpense.Rates.FirstOrDefault()?.PerDiemVariable.Name : getTrad(code, culture, connectedUser.AccountID);
                            var totalAmount = e.ExpensePerDiemExpense.Rates.Sum(v => getPerdiemRateAmount(e.ExpensePerDiemType, v));
                            line = totalAmount + " " + currency + " (" + variable + ")";
                        }

                    vehiculeInf = line;
                    if (e.ExpensePerDiemType == "CalendarDayRule")
                    {
                        if (e.ExpensePerDiemExpense?.Deductions != null && e.ExpensePerDiemExpense.Rates != null)
                        {
                            // Deductions are matched per rate: each must be activated, at the
                            // rate's place, and tied either to no specific variable or to the
                            // rate's variable. When a host place is known, a deduction counts if
                            // it sits at the host place, or if another activated deduction with a
                            // different `UniqueID` shares its non-host place. Matches are grouped
                            // by place and each group is summed into one entry. A group can
                            // therefore appear once for every rate that matches it.
                            var hostPlaceID = dailyAllowanceProvider.GetHostPlaceID(e.ExpensePerDiemExpense.Rates.FirstOrDefault()?.PerDiemVariable.PerDiemID);
                            foreach (var rate in e.ExpensePerDiemExpense.Rates)
                                foreach (var deductions in e.ExpensePerDiemExpense.Deductions.Where(d => d.Activated == true && rate.PerDiemAmount.PerDiemPlaceID == d.PerDiemAmount.PerDiemPlaceID && (d.PerDiemVariable.DeductionApplyIfApplyPerDiemVariableID == null || d.PerDiemVariable.DeductionApplyIfApplyPerDiemVariableID == rate.PerDiemVariable.ID) && (hostPlaceID == null || d.PerDiemAmount.PerDiemPlaceID == hostPlaceID || e.ExpensePerDiemExpense.Deductions.Any(o => o.Activated == true && o.PerDiemAmount.PerDiemPlaceID != hostPlaceID && o.PerDiemAmount.PerDiemPlaceID == d.PerDiemAmount.PerDiemPlaceID && o.UniqueID != d.UniqueID))).Select(va => va).GroupBy(d => d.PerDiemAmount.PerDiemPlaceID))
                                    vehiculeInf += $" - {deductions.Sum(a => a.AmountCalculated)} {currency} ({deductions.First().PerDiemAmount.InputPlaceName})";
                        }

                        // Each activated overnight adds its base amount with its place name.
                        if (e.ExpensePerDiemExpense?.Overnights != null)
                            foreach (var vaOvernight in e.ExpensePerDiemExpense.Overnights.Where(d => d.Activated == true).Select(va => va.PerDiemAmount))
                                vehiculeInf += $" + {vaOvernight.Amount} {currency} ({vaOvernight.InputPlaceName})";
                    }
                    else
                    {
                        // For other per diem types, each activated deduction and overnight is
                        // listed on its own entry. Its label is translated through `getTrad` when
                        // it has a `TradCode`, and its amount comes from `getPerdiemRateAmount`.
                        if (e.ExpensePerDiemExpense?.Deductions != null)
                            foreach (var daDeductions in e.ExpensePerDiemExpense.Deductions.Where(d => d.Activated == true))
                            {
                                var name = daDeductions.PerDiemVariable.TradCode == null ? daDeductions.PerDiemVariable.Name : getTrad(daDeductions.PerDiemVariable.TradCode, culture, connectedUser.AccountID);
                                var amount = getPerdiemRateAmount(e.ExpensePerDiemType, daDeductions);
                                vehiculeInf = vehiculeInf + $" - {amount} {currency} ({name})";
                            }

                        if (e.ExpensePerDiemExpense?.Overnights != null)
                            foreach (var vaOvernights in e.ExpensePerDiemExpense.Overnights.Where(d => d.Activated == true))
                            {
                                var name = vaOvernights.PerDiemVariable.TradCode == null ? vaOvernights.PerDiemVariable.Name : getTrad(vaOvernights.PerDiemVariable.TradCode, culture, connectedUser.AccountID);
                                var amount = getPerdiemRateAmount(e.ExpensePerDiemType, vaOvernights);
                                vehiculeInf += $" + {amount} {currency} ({name})";
                            }
                    }

                    // The additional reimbursement is added only when both its variable exists and
                    // its calculated amount is above zero.
                    if (e.ExpensePerDiemExpense?.AdditionalReimbursmentVariable != null && e.ExpensePerDiemExpense?.AdditionalReimbursmentAmountCalculated > 0)
                    {
                        var variable = e.ExpensePerDiemExpense.AdditionalReimbursmentVariable;
                        var variableName = variable.TradCode == null ? variable.Name : getTrad(variable.TradCode, culture, connectedUser.AccountID);
                        vehiculeInf += $" + {e.ExpensePerDiemExpense.AdditionalReimbursmentAmountCalculated} {currency} ({variableName})";
                    }

                    // `line2` is still empty here, so the per diem breakdown becomes the whole
                    // line.
                    if (string.IsNullOrEmpty(line2))
                        line2 = vehiculeInf;
                    else if (!string.IsNullOrEmpty(vehiculeInf))
                        line2 += $" ({vehiculeInf})";
                    break;
                case "Taxi":
                    // Taxi expenses show only the tip, using the same parsing and formatting as
                    // the hotel and restaurant tips.
                    if (!string.IsNullOrEmpty(e.TipAmount))
                    {
                        var user = connectedUser.ID == e.AffectedUserID ? connectedUser : userProvider.GetUser(e.AffectedUserID);
                        var amount = decimal.Parse(e.TipAmount.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                        line2 += (string.IsNullOrEmpty(line2) ? string.Empty : " - ") + translationProvider.GetAppTranslation("EXPENSE_CATEG_TIP_AMOUNT", culture).Replace("{{amount}}", context.FormatAmount(user, amount, getDevise(e.DeviseID).Sigle, false, "Default", "0.00"));
                    }

                    break;
            }
        }
        catch (NullReferenceException)
        {
        }

        // Categories without a case in the switch fall through to here and return the empty
        // string.
        return line2;
    }
}
