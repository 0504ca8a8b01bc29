/*
 * Builds a localized one-line summary of an expense's category-specific details and caches the
 * vehicle lookups that summary needs. getLine2 switches on a category type string and assembles
 * the text from the expense's fields and from translation templates from translationProvider.
 * Money goes through context.FormatAmount or a plain number followed by the sigle from getDevise,
 * and vehicle details come from getVehiculeFromCache. getVehiculeFromCache fills vehiclesCache
 * lazily, so each vehicle ID asks vehicleProvider once for as long as the dictionary lives.
 * calculateRules only forwards to a wider overload, passing the manager's own category list,
 * providers and managers.
 */
namespace obsario.Manager
{
    using ZendaNoFramework;
    using obsario.Model;
    using obsario.Model.Enum;
    using obsario.Provider;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    public partial class ExpenseManager : BaseManager, IExpenseManager, In2fManager
    {
        /// <summary>
        /// Looks up a vehicle by ID through the instance dictionary and falls back to
        /// vehicleProvider.GetVehicle on a miss. The provider's answer is stored even when it is
        /// null, so a later call for the same ID returns that null without asking the provider
        /// again. Callers therefore check the returned vehicle for null themselves.
        /// </summary>
        private VehiculeModel getVehiculeFromCache(int vID)
        {
            // The dictionary is created on the first call that finds it null. It keeps its entries
            // across calls on this instance.
            if (vehiclesCache == null)
                vehiclesCache = new Dictionary<int, VehiculeModel>();
            if (!vehiclesCache.ContainsKey(vID))
                vehiclesCache.Add(vID, vehicleProvider.GetVehicle(vID));
            return vehiclesCache[vID];
        }

        /// <summary>
        /// Returns the second summary line for one expense, chosen by categType. Unknown categories
        /// yield an empty string. culture only selects the translation language, while amounts
        /// typed as text are parsed with CultureInfo.CurrentCulture. mileageRebillablePrice and
        /// isRebillableExport are read only by the "Km" case.
        /// </summary>
        private string getLine2(ExpenseModel e, string categType, string culture, decimal? mileageRebillablePrice, bool isRebillableExport)
        {
            string result = string.Empty;
            string miscellaneous = string.Empty;
            // A null category returns the empty string before any field of the expense is read.
            if (categType == null) return result;
            // A NullReferenceException raised anywhere in the switch is caught below, for example
            // from a missing vehicle or per diem variable. In that case the method returns
            // whatever text was built up to that point.
            try
            {
                switch (categType)
                {
                    // The route needs both departure and arrival, and each end gets its optional
                    // time in parentheses. For example, departure "A" at "10:00" and arrival "B"
                    // give "A (10:00) => B".
                    case "Plane":
                        if (!string.IsNullOrEmpty(e.PlaneDeparture) && !string.IsNullOrEmpty(e.PlaneArrival))
                        {
                            string departure = e.PlaneDeparture;
                            string arrival = e.PlaneArrival;
                            if (!string.IsNullOrEmpty(e.PlaneDepartureTime)) departure += " (" + e.PlaneDepartureTime + ")";
                            if (!string.IsNullOrEmpty(e.PlaneArrivalTime)) arrival += " (" + e.PlaneArrivalTime + ")";
                            result += string.Format("{0} => {1}", departure, arrival);
                        }
                        // The translation is a template whose {{number}} placeholder is replaced
                        // with the flight number.
                        if (!string.IsNullOrEmpty(e.PlaneFlightNumber))
                            miscellaneous = translationProvider.GetAppTranslation("EXPENSE_CATEG_PLANE_FLIGHT_NUMBER", culture).Replace("{{number}}", e.PlaneFlightNumber);
                        if (!string.IsNullOrEmpty(e.PlaneCompany))
                        {
                            // The " / " separator is added only when the flight-number text
                            // already exists, so a company alone stands without it.
                            if (!string.IsNullOrEmpty(miscellaneous)) miscellaneous += " / ";
                            miscellaneous += e.PlaneCompany;
                        }
                        // Flight number and company follow the route in parentheses, as in "A => B
                        // (flight text / company)". Without a route they become the whole line.
                        if (!string.IsNullOrEmpty(result))
                        {
                            if (!string.IsNullOrEmpty(miscellaneous))
                                result += string.Format(" ({0})", miscellaneous);
                        }
                        else
                            result = miscellaneous;
                        break;

                    // Same layout as "Plane", but the only extra detail is the translated train
                    // number.
                    case "Train":
                        if (!string.IsNullOrEmpty(e.TrainDeparture) && !string.IsNullOrEmpty(e.TrainArrival))
                        {
                            string departure = e.TrainDeparture;
                            string arrival = e.TrainArrival;
                            if (!string.IsNullOrEmpty(e.TrainDepartureTime)) departure += " (" + e.TrainDepartureTime + ")";
                            if (!string.IsNullOrEmpty(e.TrainArrivalTime)) arrival += " (" + e.TrainArrivalTime + ")";
                            result += string.Format("{0} => {1}", departure, arrival);
                        }
                        if (!string.IsNullOrEmpty(e.TrainNumber))
                            miscellaneous = translationProvider.GetAppTranslation("EXPENSE_CATEG_TRAIN_NUMBER", culture).Replace("{{number}}", e.TrainNumber);
                        if (!string.IsNullOrEmpty(result))
                        {
                            if (!string.IsNullOrEmpty(miscellaneous))
                                result += string.Format(" ({0})", miscellaneous);
                        }
                        else
                            result = miscellaneous;
                        break;

                    case "CarRent":
                        if (!string.IsNullOrEmpty(e.RentalCarDeparture) && !string.IsNullOrEmpty(e.RentalCarArrival))
                        {
                            string departure = e.RentalCarDeparture;
                            string arrival = e.RentalCarArrival;
                            if (!string.IsNullOrEmpty(e.RentalCarDepartureTime)) departure += " (" + e.RentalCarDepartureTime + ")";
                            if (!string.IsNullOrEmpty(e.RentalCarArrivalTime)) arrival += " (" + e.RentalCarArrivalTime + ")";
                            result += string.Format("{0} => {1}", departure, arrival);
                        }
                        // Brand, model and company follow any route text. Model is joined by a
                        // space and company by " - ", so brand "X", model "Y" and company "Z" with
                        // no route give "X Y - Z".
                        if (!string.IsNullOrEmpty(e.RentalCarBrand)) result += e.RentalCarBrand;
                        if (!string.IsNullOrEmpty(e.RentalCarModel)) result += (string.IsNullOrEmpty(result) ? string.Empty : " ") + e.RentalCarModel;
                        if (!string.IsNullOrEmpty(e.RentalCarCompany)) result += (string.IsNullOrEmpty(result) ? string.Empty : " - ") + e.RentalCarCompany;
                        break;

                    case "Hotel":
                        // The singular key is used only when HotelNights is exactly the string
                        // "1". Every other non-empty value, "01" included, takes the plural key.
                        if (!string.IsNullOrEmpty(e.HotelNights))
                            if (e.HotelNights == "1")
                                result += translationProvider.GetAppTranslation("EXPENSE_CATEG_HOTEL_NIGHT", culture).Replace("{{count}}", e.HotelNights);
                            else
                                result += translationProvider.GetAppTranslation("EXPENSE_CATEG_HOTEL_NIGHTS", culture).Replace("{{count}}", e.HotelNights);
                        if (!string.IsNullOrEmpty(e.HotelTaxAmount))
                        {
                            // The connected user is reused when they are the affected user, and
                            // otherwise the affected user is loaded. FormatAmount receives this
                            // user for formatting.
                            UserModel u = connectedUser.ID == e.AffectedUserID ? connectedUser : userProvider.GetUser(e.AffectedUserID, true);
                            // Both '.' and ',' are replaced with the current culture's decimal
                            // separator, so "12.5" and "12,5" both parse to 12.5. A
                            // FormatException from this parse is not handled by the catch below
                            // and reaches the caller.
                            decimal taxAmount = decimal.Parse(e.HotelTaxAmount.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                            result += (string.IsNullOrEmpty(result) ? string.Empty : " - ") + translationProvider.GetAppTranslation("EXPENSE_CATEG_HOTEL_TAX_AMOUNT", culture).Replace("{{amount}}", context.FormatAmount(u, taxAmount, getDevise(e.DeviseID).Sigle));
                        }
                        // The tip is appended after the tax with " - ", or it starts the line when
                        // neither nights nor tax were written.
                        if (!string.IsNullOrEmpty(e.TipAmount))
                        {
                            UserModel u = connectedUser.ID == e.AffectedUserID ? connectedUser : userProvider.GetUser(e.AffectedUserID, true);
                            decimal tipAmount = decimal.Parse(e.TipAmount.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                            result += (string.IsNullOrEmpty(result) ? string.Empty : " - ") + translationProvider.GetAppTranslation("EXPENSE_CATEG_TIP_AMOUNT", culture).Replace("{{amount}}", context.FormatAmount(u, tipAmount, getDevise(e.DeviseID).Sigle));
                        }
                        break;

                    case "Resto":
                        // Guest lists are flattened by turning newlines and ", " into " / ".
                        // External guests come first, so external "A, B" and internal "C\nD" give
                        // "A / B / C / D".
                        if (!string.IsNullOrEmpty(e.MealExternalGuests))
                            result = e.MealExternalGuests.Replace("\n", " / ").Replace(", ", " / ");
                        if (!string.IsNullOrEmpty(e.MealInternalGuests))
                        {
                            if (!string.IsNullOrEmpty(result)) result += " / ";
                            result += e.MealInternalGuests.Replace("\n", " / ").Replace(", ", " / ");
                        }
                        if (!string.IsNullOrEmpty(e.TipAmount))
                        {
                            UserModel u = connectedUser.ID == e.AffectedUserID ? connectedUser : userProvider.GetUser(e.AffectedUserID, true);
                            decimal tipAmount = decimal.Parse(e.TipAmount.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                            result += (string.IsNullOrEmpty(result) ? string.Empty : " - ") + translationProvider.GetAppTranslation("EXPENSE_CATEG_TIP_AMOUNT", culture).Replace("{{amount}}", context.FormatAmount(u, tipAmount, getDevise(e.DeviseID).Sigle));
                        }
                        break;

                    case "Fuel":
                        // This variable is declared in the switch block's scope, so the "Km" and
                        // vehicle cases below assign it without redeclaring it. Here it is loaded
                        // at most once, by whichever of mileage or volume needs it first.
                        UserModel user = null;
                        if (!string.IsNullOrEmpty(e.FuelMileage))
                        {
                            user = connectedUser.ID == e.AffectedUserID ? connectedUser : userProvider.GetUser(e.AffectedUserID, true);
                            // The distance unit follows the affected user's preference, using the
                            // KM or MILES translation.
                            miscellaneous = e.FuelMileage + " " + translationProvider.GetAppTranslation(user.DistanceMeasureIsKm ? "KM" : "MILES", culture);
                        }
                        if (e.FuelVehiculeID.HasValue)
                        {
                            VehiculeModel v = getVehiculeFromCache(e.FuelVehiculeID.Value);
                            // " :" is added only after a mileage text, so 12000 km with a vehicle
                            // reads "12000 km : Brand Model Plate".
                            miscellaneous += (string.IsNullOrEmpty(miscellaneous) ? string.Empty : " :");
                            if (v != null)
                            {
                                if (!string.IsNullOrEmpty(v.Marque)) miscellaneous += (string.IsNullOrEmpty(miscellaneous) ? string.Empty : " ") + v.Marque;
                                if (!string.IsNullOrEmpty(v.Modele)) miscellaneous += (string.IsNullOrEmpty(miscellaneous) ? string.Empty : " ") + v.Modele;
                                if (!string.IsNullOrEmpty(v.Immatriculation)) miscellaneous += (string.IsNullOrEmpty(miscellaneous) ? string.Empty : " ") + v.Immatriculation;
                            }
                        }
                        if (!string.IsNullOrEmpty(e.FuelVolume))
                        {
                            if (user == null)
                                user = connectedUser.ID == e.AffectedUserID ? connectedUser : userProvider.GetUser(e.AffectedUserID, true);
                            // The volume unit follows the user's preference for liters or gallons.
                            result = e.FuelVolume + " " + translationProvider.GetAppTranslation(user.VolumeMeasureIsLiter ? "LITER_SHORT" : "GALLON_SHORT", culture);
                            // The unit price is AmountTTC divided by the parsed volume. With 60
                            // and "40", FormatAmount receives 1.5 and the line reads "40 L x "
                            // followed by that formatted amount.
                            if (e.AmountTTC.HasValue && e.AmountTTC.Value > 0)
                            {
                                decimal fuelVolumeD = decimal.Parse(e.FuelVolume.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                                // A zero or negative volume skips the unit price, which keeps the
                                // division from raising DivideByZeroException.
                                if (fuelVolumeD > 0)
                                    result += " x " + context.FormatAmount(user, e.AmountTTC.Value / fuelVolumeD, getDevise(e.DeviseID).Sigle);
                            }
                        }
                        // Mileage and vehicle details stand alone when no volume was written, and
                        // otherwise follow the volume in parentheses.
                        if (string.IsNullOrEmpty(result))
                            result = miscellaneous;
                        else if (!string.IsNullOrEmpty(miscellaneous))
                            result += " (" + miscellaneous + ")";
                        break;

                    case "Inter":
                        // The quantity is formatted with "0.##", so 2.5 becomes "2.5". For "HOURS"
                        // it becomes a clock-style duration instead, so 2.5 becomes "2:30".
                        if (e.TimeQuantity.HasValue && e.TimeQuantity.Value > 0)
                        {
                            string quantityString = e.TimeQuantity.Value.ToString("0.##");
                            if (e.TimePeriod == "HOURS") quantityString = TimeSpan.FromHours((double)e.TimeQuantity.Value).ToString(@"h\:mm");
                            // TimePeriod is used directly as a translation key and then lowercased
                            // to form the unit word.
                            result = quantityString + " " + translationProvider.GetAppTranslation(e.TimePeriod, culture).ToLower();
                        }
                        // The rate is joined with the translated "AT" word only when a quantity
                        // text precedes it. The sigle follows the number with no space, as in
                        // "2:30 hours at 50€ / hour".
                        if (e.TimeRate.HasValue && e.TimeRate.Value > 0)
                        {
                            if (!string.IsNullOrEmpty(result))
                                result += " " + translationProvider.GetAppTranslation("AT", culture) + " ";
                            result += e.TimeRate.Value.ToString("0.##") + getDevise(e.DeviseID).Sigle + " / " + translationProvider.GetAppTranslation(e.TimePeriod == "HOURS" ? "HOUR" : "DAY", culture).ToLower();
                        }
                        break;

                    case "Km":
                        // The user is always loaded here because the distance unit is needed
                        // whenever a distance exists.
                        user = connectedUser.ID == e.AffectedUserID ? connectedUser : userProvider.GetUser(e.AffectedUserID, true);
                        if (e.MileageDistance.HasValue)
                        {
                            decimal? mileageRateApplied;
                            // A rebillable export shows the rebillable price spread over the
                            // distance, so 45 over 150 gives 0.3 and "150 KM x 0.3" followed by
                            // the sigle. The positive-distance check keeps this division away from
                            // zero. In every other case the imputed rate is shown.
                            if (isRebillableExport && mileageRebillablePrice.HasValue && e.MileageDistance.GetValueOrDefault(decimal.Zero) > decimal.Zero)
                                mileageRateApplied = mileageRebillablePrice / e.MileageDistance;
                            else
                                mileageRateApplied = e.MileageRateImputed;
                            result = e.MileageDistance.Value.ToString() + " " + translationProvider.GetAppTranslation(user.DistanceMeasureIsKm ? "KM" : "MILES", culture);
                            // A missing, zero or negative rate leaves only the distance and its
                            // unit.
                            if (mileageRateApplied.HasValue && mileageRateApplied.Value > 0)
                            {
                                result += " x " + mileageRateApplied.Value.ToString("0.##") + getDevise(e.DeviseID).Sigle;
                            }
                        }
                        // The vehicle is described as brand, model and plate joined by spaces. It
                        // goes in parentheses after the distance, or stands alone when there is no
                        // distance.
                        if (e.MileageVehiculeID.HasValue)
                        {
                            VehiculeModel v = getVehiculeFromCache(e.MileageVehiculeID.Value);
                            if (v != null)
                            {
                                if (!string.IsNullOrEmpty(v.Marque)) miscellaneous = v.Marque;
                                if (!string.IsNullOrEmpty(v.Modele)) miscellaneous += (string.IsNullOrEmpty(miscellaneous) ? string.Empty : " ") + v.Modele;
                                if (!string.IsNullOrEmpty(v.Immatriculation)) miscellaneous += (string.IsNullOrEmpty(miscellaneous) ? string.Empty : " ") + v.Immatriculation;
                            }
                        }
                        if (string.IsNullOrEmpty(result))
                            result = miscellaneous;
                        else if (!string.IsNullOrEmpty(miscellaneous))
                            result += " (" + miscellaneous + ")";
                        break;

                    case "CarMaintenance":
                    case "Parking":
                    case "Toll":
                        // These three categories share one layout: vehicle details followed by the
                        // odometer reading in parentheses. Nothing sets result in this case, so
                        // that text becomes the whole line.
                        if (e.AxeVehiculeID.HasValue)
                        {
                            VehiculeModel v = getVehiculeFromCache(e.AxeVehiculeID.Value);
                            if (v != null)
                            {
                                if (!string.IsNullOrEmpty(v.Marque)) miscellaneous = v.Marque;
                                if (!string.IsNullOrEmpty(v.Modele)) miscellaneous += (string.IsNullOrEmpty(miscellaneous) ? string.Empty : " ") + v.Modele;
                                if (!string.IsNullOrEmpty(v.Immatriculation)) miscellaneous += (string.IsNullOrEmpty(miscellaneous) ? string.Empty : " ") + v.Immatriculation;
                            }
                        }
                        if (!string.IsNullOrEmpty(e.AxeVehiculeMileage))
                        {
                            user = connectedUser.ID == e.AffectedUserID ? connectedUser : userProvider.GetUser(e.AffectedUserID, true);
                            miscellaneous += " (" + e.AxeVehiculeMileage + " " + translationProvider.GetAppTranslation(user.DistanceMeasureIsKm ? "KM" : "MILES", culture) + ")";
                        }
                        if (string.IsNullOrEmpty(result))
                            result = miscellaneous;
                        else if (!string.IsNullOrEmpty(miscellaneous))
                            result += " (" + miscellaneous + ")";
                        break;

                    case "PerDiem":
                        // Only the first variable of type "Rate" is used as the base amount. When
                        // there is none, the null-conditional reads leave its amount and name
                        // empty in the text.
                        ExpensePerDiemVariableAmountModel rate = e.ExpensePerDiemVariableAmounts?.FirstOrDefault(v => v.PerDiemVariable.Type == "Rate");
                        string currency = getDevise(e.DeviseID).Sigle;
                        miscellaneous = rate?.PerDiemAmount.Amount.ToString() + " " + currency + " (" + rate?.PerDiemVariable.Name + ")";
                        if (e.ExpensePerDiemVariableAmounts != null)
                        {
                            // Deductions are subtracted with " - " and overnights added with " +
                            // ", each written as amount, sigle and name. Rate 50 "Day" with a
                            // deduction of 10 "Lunch" and sigle € gives "50 € (Day) - 10 €
                            // (Lunch)".
                            foreach (ExpensePerDiemVariableAmountModel deduction in e.ExpensePerDiemVariableAmounts.Where(va => va.PerDiemVariable.Type == "Deduction"))
                            {
                                miscellaneous += " - " + deduction.PerDiemAmount.Amount.ToString() + " " + currency + " (" + deduction.PerDiemVariable.Name + ")";
                            }
                            foreach (ExpensePerDiemVariableAmountModel overnight in e.ExpensePerDiemVariableAmounts.Where(va => va.PerDiemVariable.Type == "Overnight"))
                            {
                                miscellaneous += " + " + overnight.PerDiemAmount.Amount.ToString() + " " + currency + " (" + overnight.PerDiemVariable.Name + ")";
                            }
                        }
                        // An additional reimbursement is appended last, and only when its variable
                        // is set.
                        if (e.ExpensePerDiemExpense?.AdditionalReimbursmentVariable != null)
                        {
                            miscellaneous += " + " + e.ExpensePerDiemExpense.AdditionalReimbursmentAmountCalculated.ToString() + " " + currency + " (" + e.ExpensePerDiemExpense.AdditionalReimbursmentVariable.Name + ")";
                        }

                        // result is still empty at this point, so the per diem breakdown always
                        // becomes the whole line.
                        if (string.IsNullOrEmpty(result))
                            result = miscellaneous;
                        else if (!string.IsNullOrEmpty(miscellaneous))
                            result += " (" + miscellaneous + ")";
                        break;

                    case "Taxi":
                        // Taxi shows only the tip, formatted the same way as in the hotel and
                        // restaurant cases.
                        if (!string.IsNullOrEmpty(e.TipAmount))
                        {
                            UserModel u = connectedUser.ID == e.AffectedUserID ? connectedUser : userProvider.GetUser(e.AffectedUserID, true);
                            decimal tipAmount = decimal.Parse(e.TipAmount.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                            result += (string.IsNullOrEmpty(result) ? string.Empty : " - ") + translationProvider.GetAppTranslation("EXPENSE_CATEG_TIP_AMOUNT", culture).Replace("{{amount}}", context.FormatAmount(u, tipAmount, getDevise(e.DeviseID).Sigle));
                        }
                        break;
                }
            }
            catch (NullReferenceException)
            {
            }
            // Category names not handled by the switch fall through to this return with an empty
            // string.
            return result;
        }

        /// <summary>
        /// Forwards to the wider calculateRules overload, adding the instance's category list,
        /// providers and managers. affectedUserID defaults to -1 when the caller does not pass one.
        /// </summary>
        private List<ExpenseModel> calculateRules(ExpenseModel expense, DateTime? controlDate, int? controlCategory, int affectedUserID = -1)
        {
            return calculateRules(categs, categoryProvider, expenseProvider, reportProvider, appManager, reportManager, expense, controlDate, controlCategory, affectedUserID);
        }
    }
}
