/*
 * Fills a new expense with default values: fields copied from an optional template, exchange
 * rates, a payment method, free (non-category-specific) axes, vehicle and meal-type axes, and the
 * rebillable flag. feedFromTemplate, fillPaymentmethod, fillAxeComplementaire and fillAxeSpecifics
 * each write to the same ExpenseModel. Several of them set IsReimbursable or IsRebillable or
 * append to ExpensesAxesValeurs, so the order in which a caller runs them decides which value is
 * kept. fillAxeComplementaire passes each chosen axe value to updateRebillableState with a list
 * that lives only for that one call. getAxeSpecificValue reads an axe's current value back from
 * the expense as a string.
 */
using System;
using ZendaNoFramework;
using obsario.Model;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using obsario.Model.Models;
using obsario.Provider;
using obsario.common;
using obsario.Services;

namespace obsario.Manager
{
    public partial class ExpenseManager : BaseManager, IExpenseManager
    {
        /// <summary>
        /// Copies a template onto the expense, with each field falling back when the template is
        /// null or leaves it empty. categ must not be null, because categ.Type is read in every
        /// case. result.ExpenseTaxes and result.ExpensesAxesValeurs must already be collections,
        /// because items are added to them without a null check.
        /// </summary>
        void feedFromTemplate(ExpenseModel result, ExpenseCategoryModel categ, UserModel user, CreateExpenseTemplate template)
        {
            // The user's currency is read only when the template is null or has no DeviseId.
            result.DeviseID = template?.DeviseId ?? user.DeviseID;
            // AmountTTC, Description and Comment have no fallback, so without a template they are
            // overwritten with null.
            result.AmountTTC = template?.AmountTtc;
            // DateTime.Today is the server's local date with a zero time part.
            result.ExpenseDate = template?.ExpenseDate ?? DateTime.Today;
            result.AccountingAccount = template?.AccountingAccount ?? categ.AccountingAccount;
            result.Description = template?.Description;
            result.Comment = template?.Comment;

            // These two flags are written only when the template sets them, so a value already on
            // result is kept otherwise.
            if (template?.IsRebillable != null) result.IsRebillable = template.IsRebillable;
            if (template?.IsReimbursable != null) result.IsReimbursable = template.IsReimbursable;

            // Type is matched by exact, case-sensitive string. A type not listed here copies no
            // type-specific fields, though tips and forfeit quantity below may still apply.
            if (categ.Type == "Plane")
            {
                result.PlaneArrival = template?.PlaneArrival;
                result.PlaneCompany = template?.PlaneCompany;
                result.PlaneDeparture = template?.PlaneDeparture;
                result.PlaneFlightNumber = template?.PlaneFlightNumber;

                result.PlaneDepartureTime = template?.PlaneDepartureTime;
                result.PlaneArrivalTime = template?.PlaneArrivalTime;
            }
            else if (categ.Type == "Fuel")
            {
                // The expense stores these as text: interpolation turns the template value into
                // its string form, with current-culture formatting for formattable values, and a
                // missing value stays null rather than an empty string.
                result.FuelVolume = template?.FuelVolume != null ? $"{template.FuelVolume}" : null;
                result.FuelMileage = template?.FuelMileage != null ? $"{template.FuelMileage}" : null;
            }
            else if (categ.Type == "CarMaintenance")
            {
                // Mileage for car maintenance is stored as text in the same way as the fuel fields
                // above.
                result.AxeVehiculeMileage = template?.AxeVehiculeMileage != null ? $"{template.AxeVehiculeMileage}" : null;
            }
            else if (categ.Type == "CarRent")
            {
                result.RentalCarBrand = template?.RentalCarBrand;
                result.RentalCarCompany = template?.RentalCarCompany;
                result.RentalCarModel = template?.RentalCarModel;
                result.RentalCarDeparture = template?.RentalCarDeparture;
                result.RentalCarArrival = template?.RentalCarArrival;
                result.RentalCarDepartureTime = template?.RentalCarDepartureTime;
                result.RentalCarArrivalTime = template?.RentalCarArrivalTime;
            }
            else if (categ.Type == "Train")
            {
                result.TrainArrival = template?.TrainArrival;
                result.TrainDeparture = template?.TrainDeparture;
                result.TrainNumber = template?.TrainNumber;

                result.TrainDepartureTime = template?.TrainDepartureTime;
                result.TrainArrivalTime = template?.TrainArrivalTime;
            }
            else if (categ.Type == "Km")
            {
                result.MileageDistance = template?.MileageDistance;
                result.MileageRateImputed = template?.MileageRateImputed;
                result.MileageIsStartedFromHome = template?.MileageIsStartedFromHome;
                result.MileageIsReturnedToHome = template?.MileageIsReturnedToHome;
            }
            else if (categ.Type == "Inter")
            {
                result.TimeQuantity = template?.TimeQuantity;
                result.TimePeriod = template?.TimePeriod;
                result.TimeRate = template?.TimeRate;
            }
            else if (categ.Type == "Resto")
            {
                result.MealType = template?.MealType;
            }
            else if (categ.Type == "Hotel")
            {
                result.HotelTaxAmount = template?.HotelTaxAmount;
                // HotelNights is converted to text like the fuel fields, while HotelTaxAmount is
                // copied as is.
                result.HotelNights = template?.HotelNights != null ? $"{template.HotelNights}" : null;
            }

            // Taxi has no block in the chain above, so tips are handled in a separate test that
            // covers all three types.
            if (categ.Type == "Resto" || categ.Type == "Hotel" || categ.Type == "Taxi")
            {
                result.TipAmount = template?.TipAmount;
            }


            // ForfeitWithQuantity is nullable; comparing with true treats null as false.
            if (categ.ForfeitWithQuantity == true)
            {
                result.ForfeitQty = template?.ForfeitQty;
            }

            // Taxes are appended after any existing entries, not merged. Each copy is a new
            // ExpenseTaxeModel carrying only Amount, Rate and AmountTTC.
            if (template?.Taxes != null && template.Taxes.Any())
            {
                foreach (var expenseTaxeModel in template.Taxes)
                {
                    result.ExpenseTaxes.Add(new ExpenseTaxeModel()
                    {
                        Amount = expenseTaxeModel.Amount,
                        Rate = expenseTaxeModel.Rate,
                        AmountTTC = expenseTaxeModel.AmountTTC
                    });
                }
            }

            if (template?.AxeValues != null && template.AxeValues.Any())
            {
                foreach (var aav in template.AxeValues)
                {
                    // Upsert by AxeID. An existing entry is updated in place, otherwise one is
                    // added. For example, if result already holds axe 5, the template's axe 5
                    // overwrites both AxeValeurID and Value. If the template lists axe 5 twice,
                    // the later item wins.
                    var value = result.ExpensesAxesValeurs.FirstOrDefault(v => v.AxeID == aav.AxeID);

                    if (value == null)
                    {
                        value = new ExpensesAxesValeurModel() { AxeID = aav.AxeID };

                        result.ExpensesAxesValeurs.Add(value);
                    }

                    value.AxeValeurID = aav.AxeValeurID;
                    value.Value = aav.Value;
                }
            }
        }

        /// <summary>
        /// Sets two conversion rates from the expense currency: one to the imputation company's
        /// currency and one to the user's currency. Each is fixed at 1 when the currencies match,
        /// and otherwise comes from rateService for the expense date, or today when there is none.
        /// </summary>
        async Task updateExchangeRate(ExpenseModel expense, UserModel user)
        {
            if (expense.DeviseID == expense.ImputCompanyDeviseID)
            {
                expense.ImputCompanyDeviseConvRate = 1;
            }
            else
            {
                // First throws InvalidOperationException if either currency ID has no entry in
                // appManager.Devises.
                expense.ImputCompanyDeviseConvRate = await rateService.GetAsync(appManager.Devises.First(d => d.ID == expense.DeviseID).Code, appManager.Devises.First(d => d.ID == expense.ImputCompanyDeviseID).Code, expense.ExpenseDate ?? DateTime.Today, user.ID, user.CompanyID);
            }

            if (expense.DeviseID == expense.UserDeviseID)
            {
                expense.UserDeviseConvRate = 1;
            }
            else
            {
                // Looked up separately from the company rate, so different currencies can cost two
                // rate-service calls.
                expense.UserDeviseConvRate = await rateService.GetAsync(appManager.Devises.First(d => d.ID == expense.DeviseID).Code, appManager.Devises.First(d => d.ID == expense.UserDeviseID).Code, expense.ExpenseDate ?? DateTime.Today, user.ID, user.CompanyID);
            }

            // After both lookups, the fetched rates are mirrored into the Calculated fields.
            expense.UserConvRateCalculated = expense.UserDeviseConvRate;
            expense.CompanyConvRateCalculated = expense.ImputCompanyDeviseConvRate;
        }

        /// <summary>
        /// Chooses a default payment method, adds it as an axe value and derives IsReimbursable
        /// from it. Nothing is added when no default can be found.
        /// </summary>
        void fillPaymentmethod(ExpenseModel expense, ExpenseCategoryModel categ, UserModel user)
        {
            // A result of 0 means no earlier payment method was found. It becomes null so that 0
            // is never used as an axe value ID.
            var latestPaymentMethodUsed = expenseProvider.GetLastPaymentMethodUsed(categ.ID, user.ID);

            if (latestPaymentMethodUsed == 0)
            {
                latestPaymentMethodUsed = null;
            }

            int? defaultValue = null;

            // The category must carry a PaymentMethod axe status for the user's company. With
            // none, axStatus is null and the next line throws NullReferenceException.
            var axStatus = categ.AxeStatus.FirstOrDefault(s => s.Axe.SpecificCode == "PaymentMethod" && s.Axe.CompanyID == user.CompanyID);

            // A hidden axe gets a default only when the axe opts in through
            // ApplyDefaultAxeValueIfStatusHidden.
            if(axStatus.Status != AxeStatuses.Hidden.ToString() || axStatus.Axe.ApplyDefaultAxeValueIfStatusHidden == true)
            {
                // A prefill set on the category takes precedence over the user's parameter.
                // Specific uses the configured ID, LastUsed uses the last method, and any other
                // prefill value leaves no default.
                if (axStatus.PrefillType != null && axStatus.PrefillType != PrefillTypes.Nothing.ToString())
                {
                    if (axStatus.PrefillType == PrefillTypes.Specific.ToString())
                    {
                        if (axStatus.PrefillAxeValeurID != null)
                        {
                            defaultValue = axStatus.PrefillAxeValeurID;
                        }
                    }

                    if (axStatus.PrefillType == PrefillTypes.LastUsed.ToString())
                    {
                        defaultValue = latestPaymentMethodUsed;
                    }
                }
                else
                {
                    // The parameter is read from connectedUser, not from the user argument.
                    var defaultPaymentMethod = connectedUser.GetParameter(UserParameters.DefaultPaymentMethod);

                    // Non renseigné ou la dernière utilisée
                    if (!string.IsNullOrEmpty(defaultPaymentMethod))
                    {
                        // "LAST" selects the last-used method. Any other non-empty value is
                        // resolved to an axe value ID by axeProvider.
                        if (defaultPaymentMethod == "LAST")
                        {
                            defaultValue = latestPaymentMethodUsed;
                        }
                        else
                        {
                            defaultValue = axeProvider.GetAxeValeurID(defaultPaymentMethod);
                        }
                    }
                }
            }

            if (defaultValue != null)
            {
                var newValue = new ExpensesAxesValeurModel()
                {
                    AxeID = axStatus.AxeID,
                    AxeValeurID = defaultValue
                };
                // The default is added as a new entry carrying only AxeID and AxeValeurID.
                expense.ExpensesAxesValeurs.Add(newValue);

                var paymentMethod = axeProvider.GetAxeValeur<PaymentMethodModel>(defaultValue.Value);

                // Only an explicit false in IsPro or IsDebitingCompany makes the expense
                // reimbursable. For example, IsPro true with IsDebitingCompany false gives true,
                // and IsPro true with IsDebitingCompany true gives false. Null flags fall through
                // to false.
                if (paymentMethod.IsPro == false)
                {
                    expense.IsReimbursable = true;
                }
                else if (paymentMethod.IsDebitingCompany == false)
                {
                    expense.IsReimbursable = true;
                }
                else
                {
                    expense.IsReimbursable = false;
                }
            }
        }

        /// <summary>
        /// Adds one entry for every category axe that is not category-specific, in Axe.RankOrder
        /// order, and prefills it from the axe type, the category prefill or the user's own prefill
        /// options. Any entry that ends with an AxeValeurID is then fed to updateRebillableState.
        /// </summary>
        void fillAxeComplementaire(ExpenseModel expense, ExpenseCategoryModel categ, UserModel user)
        {
            // Shared across loop iterations and passed to updateRebillableState, so each
            // rebillable decision sees every earlier axe value that affects billing.
            var airs = new List<Tuple<AxeStatusInCategModel, AxeValeurModel>>();

            var items = categ.AxeStatus.Where(st => st.Axe.CategTypeSpecific == null).OrderBy(st => st.Axe.RankOrder).ToList();

            foreach (var item in items)
            {
                var expenseAxe = new ExpensesAxesValeurModel()
                {
                    AxeID = item.AxeID,
                };

                // The entry is added before its value is chosen; the assignments below change that
                // same object already in the list.
                expense.ExpensesAxesValeurs.Add(expenseAxe);

                if (item.Axe.Type == "Checkbox")
                {
                    // Checkboxes ignore status and prefill, and always get the text "True" or
                    // "False". A null DefaultCheckboxValue gives "False".
                    expenseAxe.Value = item.Axe.DefaultCheckboxValue == true ? "True" : "False";
                }
                else if (item.Axe.SpecificCode == "CostCenter")
                {
                    // A cost center takes only a Specific prefill or, when the category sets no
                    // prefill, connectedUser's default cost center. A LastUsed prefill leaves it
                    // empty.
                    if (item.Status != AxeStatuses.Hidden.ToString() || item.Axe.ApplyDefaultAxeValueIfStatusHidden == true)
                    {
                        if (item.PrefillType != null && item.PrefillType != PrefillTypes.Nothing.ToString())
                        {
                            if (item.PrefillType == PrefillTypes.Specific.ToString())
                            {
                                if(item.PrefillAxeValeurID != null)
                                {
                                    expenseAxe.AxeValeurID = item.PrefillAxeValeurID;
                                }
                            }
                        }
                        else
                        {
                            expenseAxe.AxeValeurID = connectedUser.DefaultCostCenterID;

                        }
                    }
                }
                else if ((item.Status != AxeStatuses.Hidden.ToString() || item.Axe.ApplyDefaultAxeValueIfStatusHidden == true))
                {
                    // Other axes follow this order: the category prefill, then the user's LastUsed
                    // option, then the user's fixed value.
                    if (item.PrefillType != null && item.PrefillType != PrefillTypes.Nothing.ToString())
                    {
                        if (item.PrefillType == PrefillTypes.Specific.ToString())
                        {
                            if (item.PrefillAxeValeurID != null)
                            {
                                expenseAxe.AxeValeurID = item.PrefillAxeValeurID;
                            }
                        }

                        if (item.PrefillType == PrefillTypes.LastUsed.ToString())
                        {
                            // ExpenseReportID.Value requires the expense to belong to a report,
                            // and throws InvalidOperationException when it is null.
                            var lastAxe = axeProvider.GetLastAxePrefillValue(item.AxeID, expense.ExpenseReportID.Value);

                            // A combo axe stores the last value as an ID, parsed with int.Parse,
                            // which throws on non-numeric text. Other axes store the raw text,
                            // which may be null or empty.
                            if (CommonHelper.IsCombo(item.Axe) && !string.IsNullOrEmpty(lastAxe))
                            {
                                expenseAxe.AxeValeurID = int.Parse(lastAxe);
                            }
                            else
                            {
                                expenseAxe.Value = lastAxe;
                            }
                        }
                    }
                    else if (user.AxesPreFill.Any(m => m.AxeID == item.AxeID && m.PreFillAxeUserValue == (int)AxePreFillUserEnum.LastUsed))
                    {
                        // The user's LastUsed option applies only when the category has no prefill
                        // or its prefill is Nothing.
                        var lastAxe = axeProvider.GetLastAxePrefillValue(item.AxeID, expense.ExpenseReportID.Value);

                        if (CommonHelper.IsCombo(item.Axe) && !string.IsNullOrEmpty(lastAxe))
                        {
                            expenseAxe.AxeValeurID = int.Parse(lastAxe);
                        }
                        else
                        {
                            expenseAxe.Value = lastAxe;
                        }
                    }
                    else if (user.AxesPreFill.Any(m => m.AxeID == item.AxeID))
                    {
                        // If the user has several options for the same axe, only the first is
                        // read, and a null AxeValeurID leaves the entry empty.
                        var axOption = user.AxesPreFill.First(m => m.AxeID == item.AxeID);
                        if (axOption.AxeValeurID != null)
                        {
                            expenseAxe.AxeValeurID = axOption.AxeValeurID;
                        }
                    }
                }

                // Only ID-valued entries can affect billing. Text values and checkboxes never
                // reach updateRebillableState.
                if (expenseAxe.AxeValeurID != null)
                {
                    updateRebillableState(expenseAxe, item, expense, airs);
                }
            }
        }


        /// <summary>
        /// Prefills vehicle and meal-type fields on the expense itself, not in ExpensesAxesValeurs.
        /// The filter keeps only axes that are not deleted, are visible or default-if-hidden, match
        /// this category type and the user's company, and whose specific code is meal type, fuel
        /// vehicle or vehicle. The list of excluded codes does not widen that set.
        /// </summary>
        void fillAxeSpecifics(ExpenseModel expense, ExpenseCategoryModel categ, UserModel user)
        {
            var items = categ.AxeStatus
                .Where(st => !st.Axe.Deleted.HasValue &&
                             (st.Status != AxeStatuses.Hidden.ToString() || st.Axe.ApplyDefaultAxeValueIfStatusHidden == true) &&
                             st.Axe.CategTypeSpecific == categ.Type &&
                             st.Axe.SpecificCode != "Receipt" &&
                             st.Axe.SpecificCode != "Comment" &&
                             st.Axe.SpecificCode != "Description" &&
                             st.Axe.SpecificCode != AppSpecificCodes.Rebillable.ToString() &&
                             st.Axe.SpecificCode != AppSpecificCodes.Reimbursable.ToString() &&
                             st.Axe.SpecificCode != AppSpecificCodes.PaymentMethod.ToString() &&
                             st.Axe.SpecificCode != AppSpecificCodes.Tax.ToString() &&
                             st.Axe.SpecificCode != AppSpecificCodes.AmountTTC.ToString() &&

                             st.Axe.CategTypeSpecificCode != CategTypeSpecific.AxeCatSpeRoadVehicule.ToString() &&
                             (st.Axe.CategTypeSpecificCode == CategTypeSpecific.AxeCatSpeRestoMealType.ToString() ||
                              st.Axe.CategTypeSpecificCode == CategTypeSpecific.AxeCatSpeFuelVehicule.ToString() ||
                              st.Axe.CategTypeSpecificCode == CategTypeSpecific.AxeCatSpeVehicule.ToString()) &&
                             st.Axe.CompanyID == user.CompanyID).OrderBy(st => st.Axe.RankOrder).ToList();

            // Items come in Axe.RankOrder order, so if two axes write the same field, the later
            // one wins.
            foreach (var item in items)
            {
                // Preremplissage vehicule par defaut

                if (item.Axe.CategTypeSpecificCode == CategTypeSpecific.AxeCatSpeFuelVehicule.ToString() || item.Axe.CategTypeSpecificCode == CategTypeSpecific.AxeCatSpeVehicule.ToString())
                {
                    if (item.Status != AxeStatuses.Hidden.ToString() || item.Axe.ApplyDefaultAxeValueIfStatusHidden == true)
                    {
                        // A Specific prefill writes the configured ID to the fuel vehicle or the
                        // general vehicle field, depending on the axe code.
                        if (item.PrefillType != null && item.PrefillType != PrefillTypes.Nothing.ToString())
                        {
                            if (item.PrefillType == PrefillTypes.Specific.ToString())
                            {
                                if (item.PrefillAxeValeurID != null)
                                {
                                    if (item.Axe.CategTypeSpecificCode == CategTypeSpecific.AxeCatSpeFuelVehicule.ToString())
                                    {
                                        expense.FuelVehiculeID = item.PrefillAxeValeurID;
                                    }
                                    else
                                    {
                                        expense.AxeVehiculeID = item.PrefillAxeValeurID;
                                    }
                                }

                            }
                        }
                        else
                        {
                            // Without a category prefill, the default vehicle comes from the user
                            // argument's parameter. An empty parameter or an unknown vehicle
                            // leaves both fields unchanged.
                            var defaultVehicleID = user.GetParameter(UserParameters.DefaultVehicleID);
                            VehiculeModel vehicule = null;

                            if (!string.IsNullOrEmpty(defaultVehicleID))
                            {
                                vehicule = vehicleProvider.GetVehicle(defaultVehicleID);
                            }

                            if (vehicule != null)
                            {
                                if (item.Axe.CategTypeSpecificCode == CategTypeSpecific.AxeCatSpeFuelVehicule.ToString())
                                {
                                    expense.FuelVehiculeID = vehicule?.ID;
                                }
                                else
                                {
                                    expense.AxeVehiculeID = vehicule?.ID;
                                }
                            }
                        }
                    }
                }
                else if (item.Axe.CategTypeSpecificCode == CategTypeSpecific.AxeCatSpeRestoMealType.ToString())
                {
                    // Preremplissage mealType à 1 meal par defaut
                    expense.MealType = (byte)1;

                    // A Specific prefill replaces the default of 1, and a null ID clears it to
                    // null. The int to byte cast keeps only the low 8 bits in an unchecked
                    // context, so 257 would become 1.
                    if (item.PrefillType == PrefillTypes.Specific.ToString())
                    {
                        expense.MealType = item.PrefillAxeValeurID.HasValue ? (byte)item.PrefillAxeValeurID : (byte?)null;
                    }

                    
                }
            }
        }

        /// <summary>
        /// Returns an axe's current value on the expense as text. A code naming a CategTypeSpecific
        /// member listed here reads the matching expense field, even when that field is null.
        /// </summary>
        string getAxeSpecificValue(AxeStatusInCategModel item, ExpenseModel expense)
        {
            // TryParse is case-sensitive and also accepts numeric strings. A null or unknown code,
            // or a member with no case below, falls through to the generic lookup.
            if (Enum.TryParse<CategTypeSpecific>(item.Axe.CategTypeSpecificCode, out var cts))
            {
                switch (cts)
                {
                    case CategTypeSpecific.AxeCatSpeFuelVehicule:
                        return expense.FuelVehiculeID?.ToString();
                    case CategTypeSpecific.AxeCatSpeRoadVehicule:
                        return expense.MileageVehiculeID?.ToString();
                    case CategTypeSpecific.AxeCatSpeVehicule:
                        return expense.AxeVehiculeID?.ToString();
                    case CategTypeSpecific.AxeCatSpeFlightNumber:
                        return expense.PlaneFlightNumber;
                    case CategTypeSpecific.AxeCatSpeFlightStart:
                        return expense.PlaneDeparture;
                    case CategTypeSpecific.AxeCatSpeFlightEnd:
                        return expense.PlaneArrival;
                    case CategTypeSpecific.AxeCatSpeFlightCompany:
                        return expense.PlaneCompany;
                    case CategTypeSpecific.AxeCatSpeFuelVolume:
                        return expense.FuelVolume;
                    case CategTypeSpecific.AxeCatSpeFuelCompteur:
                        return expense.FuelMileage;
                    case CategTypeSpecific.AxeCatSpeHotelNbNights:
                        return expense.HotelNights;
                    case CategTypeSpecific.AxeCatSpeHotelTaxAmount:
                        return expense.HotelTaxAmount;
                    case CategTypeSpecific.AxeCatSpeTipAmount:
                        return expense.TipAmount;
                    case CategTypeSpecific.AxeCatSpeCarRentMarque:
                        return expense.RentalCarBrand;
                    case CategTypeSpecific.AxeCatSpeCarRentModel:
                        return expense.RentalCarModel;
                    case CategTypeSpecific.AxeCatSpeCarRentCompany:
                        return expense.RentalCarCompany;
                    case CategTypeSpecific.AxeCatSpeRestoInternalGuests:
                        return expense.MealInternalGuests;
                    case CategTypeSpecific.AxeCatSpeRestoMealType:
                        return expense.MealType?.ToString();
                    case CategTypeSpecific.AxeCatSpeRestoExternalGuests:
                        return expense.MealExternalGuests;
                    case CategTypeSpecific.AxeCatSpeTrainNumTrain:
                        return expense.TrainNumber;
                    case CategTypeSpecific.AxeCatSpeTrainStart:
                        return expense.TrainDeparture;
                    case CategTypeSpecific.AxeCatSpeTrainEnd:
                        return expense.TrainArrival;
                    case CategTypeSpecific.AxeCatSpeVisitedPlace:
                        return expense.VisitedPlace;
                    case CategTypeSpecific.AxeCatSpeChosenPlace:
                        return expense.ChosenPlace;
                    case CategTypeSpecific.AxeCatSpeAppliedRate:
                        return expense.AppliedRate;
                    case CategTypeSpecific.AxeCatSpeFlightStartTime:
                        return expense.PlaneDepartureTime;
                    case CategTypeSpecific.AxeCatSpeFlightEndTime:
                        return expense.PlaneArrivalTime;
                    case CategTypeSpecific.AxeCatSpeTrainStartTime:
                        return expense.TrainDepartureTime;
                    case CategTypeSpecific.AxeCatSpeTrainEndTime:
                        return expense.TrainArrivalTime;
                    case CategTypeSpecific.AxeCatSpeCarRentStart:
                        return expense.RentalCarDeparture;
                    case CategTypeSpecific.AxeCatSpeCarRentEnd:
                        return expense.RentalCarArrival;
                    case CategTypeSpecific.AxeCatSpeCarRentStartTime:
                        return expense.RentalCarDepartureTime;
                    case CategTypeSpecific.AxeCatSpeCarRentEndTime:
                        return expense.RentalCarArrivalTime;
                    case CategTypeSpecific.AxeCatSpeCompteur:
                        return expense.AxeVehiculeMileage;
                }
            }

            // Generic lookup: the first entry for the axe, where an AxeValeurID takes precedence
            // over Value. The result is null when the expense has no entry for the axe.
            var expenseAxe = expense.ExpensesAxesValeurs.FirstOrDefault(eav => eav.AxeID == item.AxeID);

            if (expenseAxe != null)
            {
                if (expenseAxe.AxeValeurID != null)
                {
                    return expenseAxe.AxeValeurID?.ToString();
                }
            }

            return expenseAxe?.Value;
        }

        /// <summary>
        /// Keeps airs at one entry per axe and sets IsRebillable from the entry with the highest
        /// priority. Because each call recomputes from the whole list, the last call in a loop
        /// gives the final state.
        /// </summary>
        void updateRebillableState(ExpensesAxesValeurModel item, AxeStatusInCategModel st, ExpenseModel expense, List<Tuple<AxeStatusInCategModel, AxeValeurModel>> airs)
        {
            var existing = airs.FirstOrDefault(r => r.Item1.Axe.ID == item.AxeID);

            if (existing != null)
            {
                // Any earlier value of this axe is dropped first, so a changed value cannot leave
                // a stale entry behind.
                airs.Remove(existing);
            }

            AxeValeurModel axeValeur = null;

            // item.AxeValeurID must not be null; fillAxeComplementaire checks this before calling.
            axeValeur = axeProvider.GetAxeValeur<AxeValeurModel>(item.AxeValeurID.Value);

            // Only values that force NotRebillable or Rebillable join the list. Any other value
            // simply removes this axe's earlier influence.
            if (axeValeur?.ImpactRebillableValue == ImpactRebillableValues.NotRebillable.ToString() || axeValeur?.ImpactRebillableValue == ImpactRebillableValues.Rebillable.ToString())
            {
                airs.Add(new Tuple<AxeStatusInCategModel, AxeValeurModel>(st, axeValeur));
            }

            // rebillable state
            var airsItem = airs.OrderBy(a => a.Item1.Axe.RankOrder).ThenBy(a => a.Item1.Axe.ImpactRebillableRankOrder ?? 999).FirstOrDefault();

            if (airsItem == null)
            {
                // With no entries left, IsRebillable keeps whatever value the expense already had.
                return;
            }

            // For defined enum members, ToString and nameof give the same text. Every list entry
            // therefore matches one of these two cases.
            switch (airsItem.Item2.ImpactRebillableValue)
            {
                case nameof(ImpactRebillableValues.NotRebillable):
                    expense.IsRebillable = false;
                    break;

                case nameof(ImpactRebillableValues.Rebillable):
                    expense.IsRebillable = true;
                    break;
            }
        }
    }
}
