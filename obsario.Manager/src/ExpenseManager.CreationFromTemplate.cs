/*
 * Builds a new expense out of an optional template and its category, changing the passed
 * ExpenseModel in place rather than returning a new one. fillExpenseFromTemplateAsync copies
 * currency, amount, date, accounting account, texts, flags, the fields for the category's Type,
 * taxes, axis values and fresh copies of receipts into the result. prepareExpenseForCreationAsync
 * runs the shared fix and fill helpers, applies company-specific axis defaults for the rebillable,
 * abroad and reimbursable flags, then hands off to updateExpense. calculateFixedForfeit overwrites
 * the amounts of forfeit categories from a category-level or axis-value-level forfeit amount.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using obsario.common.Helpers;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Model.Models;
using obsario.Provider;
using obsario.SharedConfiguration.Abstractions.Services;
using obsario.SharedConfiguration.Enums;
using telveTor.Pdf;
using telveTor.Pdf.Drawing;

namespace obsario.Manager
{
    public partial class ExpenseManager : BaseManager, IExpenseManager, In2fManager
    {
        /// <summary>
        /// Runs the type, complementary axis, specific axis and payment method helpers first, then
        /// sets the flags from axis defaults, and only then calls updateExpense so it sees the
        /// final flag values.
        /// </summary>
        async Task prepareExpenseForCreationAsync(UserModel user, ExpenseModel expense, ExpenseCategoryModel category, ExpenseReportModel report)
        {
            // The user must belong to a company: CompanyID!.Value throws when CompanyID is null.
            var company = companyProvider.Get(user.CompanyID!.Value);
            fixExpenseType(expense, category, user);
            fillAxeComplementaire(expense, category, user);
            fillAxeSpecifics(expense, category, user);
            fillPaymentmethod(expense, category, user);
            

            // Axis statuses are matched on both SpecificCode and the user's company, so one from
            // another company is ignored; this only ever sets IsRebillable to true and never
            // clears a value already set.
            if (category?.AxeStatus.FirstOrDefault(st => st.Axe.SpecificCode == "Rebillable"
                                                        && st.Axe.CompanyID == user.CompanyID)?.DefaultRebillableValue == true)
            {
                expense.IsRebillable = true;
            }
            // DefaultValue is a string and must equal "true" exactly, with the same case, to set
            // the abroad flag.
            if (category?.AxeStatus.FirstOrDefault(st => st.Axe.SpecificCode == "AbroadExpense"
                                                        && st.Axe.CompanyID == user.CompanyID)?.DefaultValue == "true")
            {
                expense.IsAbroadExpense = true;
            }


            // A forced flag on the Reimbursable axis clears IsReimbursable; when the axis is
            // missing or not forced, the current value is left as it is.
            var reimburseAxe = category.AxeStatus.FirstOrDefault(st => st.Axe.SpecificCode == "Reimbursable"
                                                                   && st.Axe.CompanyID == user.CompanyID);
            if (reimburseAxe != null && reimburseAxe.ForcedReimbursableValue == true)
            {
                expense.IsReimbursable = false;
            }

            await updateExpense(expense, category, user, report, company, null);
        }

        /// <summary>
        /// The template may be null: then DeviseID falls back to the user's currency, AmountTTC and
        /// the texts become null, and the date becomes today unless the Date axis is hidden.
        /// </summary>
        async Task fillExpenseFromTemplateAsync(UserModel user, ExpenseModel result, CreateExpenseTemplate? template, ExpenseCategoryModel categ, string? reportMasterType)
        {
            result.DeviseID = template?.DeviseID ?? user.DeviseID;
            result.AmountTTC = template?.AmountTTC;
            result.ExpenseDate = template?.ExpenseDate;

            var dateAxeStatus = categ?.AxeStatus?.FirstOrDefault(s => s.Axe.SpecificCode == "Date" && s.Axe.CompanyID == user.CompanyID);

            // When the category has no Date axis status, the status is null, which is not
            // "Hidden", so the date still defaults to today.
            bool isDateAxeConfigured = dateAxeStatus?.Status != "Hidden";
            if (result.ExpenseDate == null && isDateAxeConfigured)
            {
                result.ExpenseDate = DateTime.Today;
            }

            // For the "MissionOrders" report master type the accounting account is left untouched.
            if (reportMasterType != "MissionOrders")
            {
                if (!string.IsNullOrEmpty(template?.AccountingAccount))
                {
                    result.AccountingAccount = template!.AccountingAccount;
                }
                else
                {
                    // With no explicit account on the template, the account mapped to the
                    // template's payment method axis value for this category and company is tried,
                    // and the category's default account is the fallback.
                    ExpenseCategoryAccountingAccountModel? accountAccount = null;
                    if (template?.ExpensesAxesValeurs != null && template.ExpensesAxesValeurs.Any())
                    {
                        // Unlike the flag lookups, this PaymentMethod lookup does not filter on
                        // the company ID.
                        var paymentAxe = categ!.AxeStatus.FirstOrDefault(ast => ast.Axe.SpecificCode == "PaymentMethod");
                        var paymentValue = paymentAxe == null ? null : template.ExpensesAxesValeurs.FirstOrDefault(v => v.AxeID == paymentAxe.AxeID);

                        if (paymentValue != null)
                            accountAccount = await categoryAccountingAccountsProvider.GetAxeValueAccountingAccountAsync(categ!.ID, user.CompanyID.GetValueOrDefault(), paymentValue.AxeValeurID.GetValueOrDefault());
                    }
                    result.AccountingAccount = accountAccount?.Account ?? categ!.AccountingAccount;
                }
            }

            result.Description = template?.Description;
            result.Comment = template?.Comment;

            if (template?.IsRebillable != null)
            {
                result.IsRebillable = template.IsRebillable;
            }

            if (template?.IsReimbursable != null)
            {
                result.IsReimbursable = template.IsReimbursable;
            }

            if (template?.IsAbroadExpense != null)
            {
                result.IsAbroadExpense = template.IsAbroadExpense;
            }

            // From here categ must not be null. In each branch a non-null template value wins and
            // otherwise the result keeps its current value.
            if (categ!.Type == "Plane")
            {
                result.PlaneArrival = template?.PlaneArrival ?? result.PlaneArrival;
                result.PlaneCompany = template?.PlaneCompany ?? result.PlaneCompany;
                result.PlaneDeparture = template?.PlaneDeparture ?? result.PlaneDeparture;
                result.PlaneFlightNumber = template?.PlaneFlightNumber ?? result.PlaneFlightNumber;
                result.PlaneDepartureTime = template?.PlaneDepartureTime ?? result.PlaneDepartureTime;
                result.PlaneArrivalTime = template?.PlaneArrivalTime ?? result.PlaneArrivalTime;
            }
            else if (categ.Type == "Fuel")
            {
                // Numeric template values are stored as strings through ToString, so a null
                // template value keeps the existing string.
                result.FuelVolume = template?.FuelVolume?.ToString() ?? result.FuelVolume;
                result.FuelMileage = template?.FuelMileage?.ToString() ?? result.FuelMileage;
                result.FuelVehiculeID = template?.FuelVehiculeID != null ? template?.FuelVehiculeID : result.FuelVehiculeID;
            }
            else if (categ.Type == "CarMaintenance")
            {
                result.AxeVehiculeMileage = template?.AxeVehiculeMileage?.ToString() ?? result.AxeVehiculeMileage;
            }
            else if (categ.Type == "CarRent")
            {

                result.RentalCarBrand = template?.RentalCarBrand ?? result.RentalCarBrand;
                result.RentalCarCompany = template?.RentalCarCompany ?? result.RentalCarCompany;
                result.RentalCarModel = template?.RentalCarModel ?? result.RentalCarModel;
                result.RentalCarDeparture = template?.RentalCarDeparture ?? result.RentalCarDeparture;
                result.RentalCarArrival = template?.RentalCarArrival ?? result.RentalCarArrival;
                result.RentalCarDepartureTime = template?.RentalCarDepartureTime ?? result.RentalCarDepartureTime;
                result.RentalCarArrivalTime = template?.RentalCarArrivalTime ?? result.RentalCarArrivalTime;
            }
            else if (categ.Type == "Train")
            {
                result.TrainArrival = template?.TrainArrival ?? result.TrainArrival;
                result.TrainDeparture = template?.TrainDeparture ?? result.TrainDeparture;
                result.TrainNumber = template?.TrainNumber ?? result.TrainNumber;
                result.TrainDepartureTime = template?.TrainDepartureTime ?? result.TrainDepartureTime;
                result.TrainArrivalTime = template?.TrainArrivalTime ?? result.TrainArrivalTime;
            }
            else if (categ.Type == "Km")
            {
                // Reverse precedence: an existing MileageRateImputed on the result is kept, and
                // the template's rate is used only when the result has none.
                result.MileageRateImputed = result.MileageRateImputed != null ? result.MileageRateImputed : template?.MileageRateImputed ?? result.MileageRateImputed;
                result.MileageDistance = template?.MileageDistance ?? result.MileageDistance;
                result.MileageIsStartedFromHome = template?.MileageIsStartedFromHome ?? result.MileageIsStartedFromHome;
                result.MileageIsReturnedToHome = template?.MileageIsReturnedToHome ?? result.MileageIsReturnedToHome;
                result.MileageVehiculeID = template?.MileageVehiculeID ?? result.MileageVehiculeID;
                result.MileageGoogleMapsDistanceCalculated = template?.MileageGoogleMapsDistanceCalculated ?? result.MileageGoogleMapsDistanceCalculated;
            }
            else if (categ.Type == "Inter")
            {
                result.TimeQuantity = template?.TimeQuantity ?? result.TimeQuantity;
                result.TimePeriod = template?.TimePeriod ?? result.TimePeriod;
                result.TimeRate = template?.TimeRate ?? result.TimeRate;
            }
            else if (categ.Type == "Resto")
            {
                result.MealType = template?.MealType ?? result.MealType;
                // The guest counts are copied even when null, so a template without guests clears
                // any existing value.
                result.MealInternalGuests = template?.MealInternalGuests;
                result.MealExternalGuests = template?.MealExternalGuests;
            }
            else if (categ.Type == "Hotel")
            {
                result.HotelTaxAmount = template?.HotelTaxAmount ?? result.HotelTaxAmount;
                result.HotelNights = template?.HotelNights?.ToString() ?? result.HotelNights;
                result.HotelCheckInDate = template?.HotelCheckInDate ?? result.HotelCheckInDate;
            }
            else if (categ.Type == "Parking" || categ.Type == "Toll")
            {
                result.AxeVehiculeID = template?.AxeVehiculeID ?? result.AxeVehiculeID;
            }

            // Kept outside the Type chain so that Resto and Hotel get both their own fields and
            // the tip.
            if (categ.Type == "Resto" || categ.Type == "Hotel" || categ.Type == "Taxi")
            {
                result.TipAmount = template?.TipAmount ?? result.TipAmount;
            }

            if (categ.ForfeitWithQuantity == true)
            {
                result.ForfeitQty = template?.ForfeitQty ?? result.ForfeitQty;
            }

            // Taxes are copied only when the category has no automatic tax calculation (ID null or
            // 0). They are appended to the result's list, and only Amount, Rate and AmountTTC are
            // carried over.
            if (template?.ExpenseTaxes != null && template.ExpenseTaxes.Any() && categ.TaxAutoCalculationID.GetValueOrDefault() == 0)
            {
                foreach (var t in template.ExpenseTaxes)
                {
                    result.ExpenseTaxes.Add(new ExpenseTaxeModel()
                    {
                        Amount = t.Amount,
                        Rate = t.Rate,
                        AmountTTC = t.AmountTTC
                    });
                }
            }

            // Merges axis values by AxeID. An existing entry is reused, and its Value is filled
            // only when empty. Example: the result holds axis 5 with "X" and the template holds
            // axis 5 with "Y", so "X" stays.
            if (template?.ExpensesAxesValeurs != null && template.ExpensesAxesValeurs.Any())
            {
                foreach (var item in template.ExpensesAxesValeurs)
                {
                    var axeVal = result.ExpensesAxesValeurs.FirstOrDefault(v => v.AxeID == item.AxeID);
                    if (axeVal == null)
                    {
                        axeVal = new ExpensesAxesValeurModel
                        {
                            AxeID = item.AxeID,
                            Value = item.Value
                        };
                        result.ExpensesAxesValeurs.Add(axeVal);
                    }

                    if (item.AxeValeurID.HasValue)
                    {
                        var computedAxeVal = axeProvider.GetAxeValeur<AxeValeurModel>(item.AxeValeurID.Value);
                        // The referenced axis value is linked only when it is valid on the expense
                        // date set above; otherwise the entry keeps its previous AxeValeurID.
                        if (CommonHelper.CheckAxeValeurValidity(result.ExpenseDate, computedAxeVal.ValidityDateFrom, computedAxeVal.ValidityDateTo))
                        {
                            axeVal.AxeValeurID = item.AxeValeurID;
                        }
                    }

                    if (axeVal.Value == null)
                        axeVal.Value = item.Value;
                }
            }

            // For pre-approved expenses, fillAxesValuesFromTemplate also applies the template's
            // axis values after the merge above.
            if (template?.ExpensePreApprovedByExpenseID != null)
            {
                fillAxesValuesFromTemplate(result, template, categ!);
            }

            // Each template receipt is stored again as a new document built from its image bytes,
            // so the new expense owns its own document instead of sharing the template's.
            if (template?.Receipts?.Any() == true)
            {
                foreach (var receipt in template.Receipts)
                {
                    var doc = receipt.Document ?? documentManager.Get(receipt.Document_ID);
                    // Receipts whose document cannot be resolved or whose image cannot be loaded
                    // are skipped without error.
                    if (doc == null)
                        continue;
                    var path = receiptProviderService.NativePathOrDefault(doc);
                    var compressedBytes = imageService.LoadImage(path);
                    if (compressedBytes == null)
                        continue;

                    var stream = new MemoryStream(compressedBytes);
                    // Type, source and the AI-generated flag come from the source document, while
                    // the receipt Size is copied from the template receipt.
                    var backupReceipt = await documentManager.AddReceiptAsync(stream, doc.Type, "", null, "", doc.Source, "",null, isAiGeneratedOverride: doc.IsAIGenerated == true);

                    result.Receipts.Add(new ReceiptModel
                    {
                        Document = backupReceipt,
                        Document_ID = backupReceipt.ID,
                        Size = receipt.Size
                    });
                }
            }
        }

        /// <summary>
        /// Only categories whose LimitOrForfeitOrNone is "Forfeit" are touched; for any other
        /// category the expense is left unchanged.
        /// </summary>
        async Task calculateFixedForfeit(UserModel user, ExpenseModel expense, ExpenseCategoryModel categ,ExpenseReportModel report)
        {
            int forfeitUnit = 1;

            if (categ.LimitOrForfeitOrNone == "Forfeit")
            {
                // The unit count is the expense's ForfeitQty when the category uses quantities (1
                // when that is null), and 1 otherwise.
                forfeitUnit = categ.ForfeitWithQuantity == true
                    ? expense.ForfeitQty ?? 1
                    : forfeitUnit;

                // When the category's forfeit is tied to an axis and the expense has a value on
                // that axis, the forfeit set for that value replaces the category's amount.
                var limitingAxe = categoryLimitsProvider.GetLimitingAxe(categ.ID, report.CompanyID, "Forfeit");

                AxeValeurForfeitModel computedAmount = null;
                if (limitingAxe?.AxeID != null)
                {
                    var expenseAxe = expense.ExpensesAxesValeurs.Find(av => av.AxeID == limitingAxe.AxeID);
                    if (expenseAxe?.AxeValeurID != null)
                        computedAmount = await categoryLimitsProvider.GetAxeValueForfeitAsync(categ.ID, expenseAxe.AxeValeurID!.Value);
                }

                // Example: a category forfeit of 20 with quantity 3 gives 60; with an axis value
                // forfeit of 25 it gives 75. The amount is taken as being in the imputation
                // company's currency, so the conversion rate is 1, and both the calculated and
                // effective reimbursable amounts equal it.
                expense.AmountTTC = (computedAmount != null ? computedAmount.ForfeitAmount : categ.ForfeitAmount) * forfeitUnit;
                expense.DeviseID = expense.ImputCompanyDeviseID;
                expense.ImputCompanyDeviseConvRate = 1;
                expense.AmountReimbursableCalculated = expense.AmountTTC;
                expense.AmountReimbursableEffective = expense.AmountTTC;
            }
        }
    }
}
