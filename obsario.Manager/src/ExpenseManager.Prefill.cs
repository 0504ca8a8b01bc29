/*
 * Fills a newly built expense with default values: its foreign or tax status, analytic axis
 * values, payment method and reimbursability, category-specific vehicle and meal fields, and its
 * currency conversion rates. Each helper writes into the ExpenseModel it is given. They read the
 * category's AxeStatus entries, whose Status, PrefillType and PrefillAxeValeurID decide whether
 * and how an axis is prefilled. They fall back to user parameters when an axis has no prefill type
 * or the type "Nothing". Lookups go through the provider fields (expense, axis, vehicle, rate),
 * and the database name is resolved lazily through getDbName.
 */
using obsario.Provider;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Threading.Tasks;
using obsario.SharedConfiguration;
using Newtonsoft.Json;

using obsario.Manager;

using obsario.Model.Models;
using obsario.Model.Enum;
using obsario.Model;
using obsario.Services;    

namespace obsario.Manager
{
    public partial class ExpenseManager : BaseManager, IExpenseManager, In2fManager
    {
        /// <summary>
        /// Decides whether the expense is foreign and, if so, drops its taxes. A template that
        /// exists and does not force computation and is flagged foreign marks the result foreign
        /// and returns early, leaving taxes in place. Otherwise the currency test below applies:
        /// with company DeviseID 1 and expense DeviseID 2, taxes are cleared and IsForeignExpense
        /// becomes true.
        /// </summary>
        private void applyNoTax(ExpenseModel result, CompanyModel company, CreateExpenseTemplate template)
        {
            // A null template skips this block entirely, as does a template with
            // ForceComputeForeignExpense set to true; a template whose IsForeignExpense is false
            // or null falls through to the currency test.
            if (template?.ForceComputeForeignExpense != true && template is not null)
            {
                if (template.IsForeignExpense.GetValueOrDefault())
                {
                    result.IsForeignExpense = true;
                    return;
                }
            }

            if (result.IsAbroadExpense.GetValueOrDefault() || company.DeviseID != result.DeviseID)
            {
                result.ExpenseTaxes.Clear();
                result.IsForeignExpense = true;
            }
        }

        /// <summary>
        /// Copies analytic axis values from the mission order that pre-approved this expense, only
        /// when the category links expenses to mission orders (setting present and not "No").
        /// </summary>
        private void fillAxesValuesFromTemplate(ExpenseModel result, CreateExpenseTemplate template, ExpenseCategoryModel categ)
        {
            #region Mission Order
            if (categ.ExpensesLinkedToMissionOrder != null && categ.ExpensesLinkedToMissionOrder != "No")
            {
                result.ExpensePreApprovedByExpenseID = template.ExpensePreApprovedByExpenseID;

                // The template must carry a pre-approving expense ID here, since .Value throws
                // when it is null.
                var analitics = expenseProvider.GetMissionOrderExpenseAnalytics(template.ExpensePreApprovedByExpenseID.Value);

                if (result.ExpensesAxesValeurs == null)
                {
                    result.ExpensesAxesValeurs = new List<ExpensesAxesValeurModel>();
                }

                // "YesOnlyEmpty" adds axes missing from the result and fills result entries that
                // have neither AxeValeurID nor Value, keeping any value already set. "YesAll" adds
                // missing axes and overwrites existing ones. Any other setting copies nothing.
                // Example: the result has axis 5 set to value 7 and the mission order has axis 5
                // set to 9; the first mode keeps 7 and the second writes 9.
                foreach (var expenseAxeValue in analitics.ExpensesAxesValeurs)
                {
                    if (categ.CopyAxeValuesFromMissionOrder == "YesOnlyEmpty" && !result.ExpensesAxesValeurs.Any(av => av.AxeID == expenseAxeValue.AxeID))
                    {
                        result.ExpensesAxesValeurs.Add(expenseAxeValue);
                    } 
                    else if (categ.CopyAxeValuesFromMissionOrder == "YesOnlyEmpty" && result.ExpensesAxesValeurs.Any(av => av.AxeID == expenseAxeValue.AxeID && !av.AxeValeurID.HasValue && av.Value == null))
                    {
                        var axeOnResult = result.ExpensesAxesValeurs.First(av => av.AxeID == expenseAxeValue.AxeID);
                        axeOnResult.AxeValeurID = expenseAxeValue.AxeValeurID;
                        axeOnResult.Value = expenseAxeValue.Value;
                    }
                    else if (categ.CopyAxeValuesFromMissionOrder == "YesAll")
                    {
                        if (!result.ExpensesAxesValeurs.Any(av => av.AxeID == expenseAxeValue.AxeID))
                        {
                            result.ExpensesAxesValeurs.Add(expenseAxeValue);
                        }
                        else
                        {
                            var axeOnResult = result.ExpensesAxesValeurs.FirstOrDefault(av => av.AxeID == expenseAxeValue.AxeID);
                            if (axeOnResult != null)
                            {
                                axeOnResult.Value = expenseAxeValue.Value;
                                axeOnResult.AxeValeurID = expenseAxeValue.AxeValeurID;
                            }
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Sets two rates, from the expense currency to the imputation company currency and to the
        /// user currency, then copies them into the *Calculated fields. Currency IDs are mapped to
        /// codes through appManager.Devises, and First throws if an ID is absent there.
        /// </summary>
        public async Task UpdateExchangeRateAsync(ExpenseModel expense, UserModel user, decimal? templateCompanyAmount)
        {
            const decimal one = 1M;
            if (expense.DeviseID == expense.ImputCompanyDeviseID)
            {
                expense.ImputCompanyDeviseConvRate = one;
            }
            else
            {
                // A template company amount fixes the rate as amount over the expense's AmountTTC.
                // For example, 110 company units for a 100 AmountTTC gives 1.1.
                if (templateCompanyAmount.HasValue)
                {
                    expense.ImputCompanyDeviseConvRate = templateCompanyAmount.Value / expense.AmountTTC;
                }
                else
                {
                    // The database name goes in as a delegate, so getDbName runs only if the rate
                    // service invokes it. The expense date is used, or today when the expense has
                    // none.
                    expense.ImputCompanyDeviseConvRate = await rateService.GetAsync(() => this.getDbName(user), appManager.Devises.First(d => d.ID == expense.DeviseID).Code, appManager.Devises.First(d => d.ID == expense.ImputCompanyDeviseID).Code, expense.ExpenseDate ?? DateTime.Today, user.ID, user.CompanyID);
                }
            }

            if (expense.DeviseID == expense.UserDeviseID)
            {
                expense.UserDeviseConvRate = one;
            }
            else if (expense.ImputCompanyDeviseID == expense.UserDeviseID)
            {
                expense.UserDeviseConvRate = expense.ImputCompanyDeviseConvRate;
            }
            else
            {
                expense.UserDeviseConvRate = await rateService.GetAsync(() => this.getDbName(user), appManager.Devises.First(d => d.ID == expense.DeviseID).Code, appManager.Devises.First(d => d.ID == expense.UserDeviseID).Code, expense.ExpenseDate ?? DateTime.Today, user.ID, user.CompanyID);
            }
            expense.UserConvRateCalculated = expense.UserDeviseConvRate;
            expense.CompanyConvRateCalculated = expense.ImputCompanyDeviseConvRate;
        }

        private string getDbName(UserModel user = null)
        {
            // The database name comes first from the provider, then from the connected user, then
            // from the user's Galratix account. It throws when none of these yields a name.
            if (!dbProvider.TryGetDbName(out var dbName))
            {
                // The connected user's database name takes precedence over the user passed in.
                if (!string.IsNullOrEmpty(connectedUser?.DbName)) dbName = connectedUser.DbName;
                else if (user?.GalratixID != null)
                {
                    // The async lookup is waited on synchronously through .Result, so a failure
                    // surfaces as an AggregateException.
                    dbName = Task.Run(async () =>
                    {
                        return await galratixAuthProvider.GetUserDbNameAsync(user.GalratixID.Value);
                    }).Result;
                }
                else throw new Exception("Cannot resolve DbName");
            }

            return dbName;
        }

        /// <summary>
        /// Prefills the payment-method axis for the user's company and sets IsReimbursable from the
        /// chosen method. It does nothing when the category has no such axis, or when the axis is
        /// hidden and not allowed a default while hidden.
        /// </summary>
        private void fillPaymentmethod(ExpenseModel expense, ExpenseCategoryModel categ, UserModel user)
        {
            int? preFillValue = null;
            var axePrefill = categ.AxeStatus.FirstOrDefault(s =>
                s.Axe.SpecificCode == "PaymentMethod" && s.Axe.CompanyID == user.CompanyID);
            if (axePrefill == null) return;

            if (axePrefill.Status == "Hidden" &&
                axePrefill.Axe.ApplyDefaultAxeValueIfStatusHidden != true) return;

            // A "Specific" type uses the configured value and "LastUsed" uses the user's last
            // method for this category. Any other non-empty type leaves preFillValue null, so the
            // method returns below.
            if (axePrefill.PrefillType != null && axePrefill.PrefillType != "Nothing")
            {
                if (axePrefill.PrefillType == "Specific" && axePrefill.PrefillAxeValeurID.HasValue)
                    preFillValue = axePrefill.PrefillAxeValeurID;
                if (axePrefill.PrefillType == "LastUsed")
                {
                    preFillValue = getLastPaymentMethod(categ, user);
                }
            }
            else
            {
                // With no prefill type, the user parameter decides: "LAST" means the last method
                // used, and any other code is resolved to an axis value ID.
                string defaultPaymentMethodCode = user.GetParameter(UserParameters.DefaultPaymentMethod);

                if (!string.IsNullOrEmpty(defaultPaymentMethodCode))
                {
                    if (defaultPaymentMethodCode == "LAST")
                    {
                        preFillValue = getLastPaymentMethod(categ, user);

                    }
                    else
                    {
                        preFillValue = axeProvider.GetAxeValeurID(defaultPaymentMethodCode);
                    }
                }
            }

            if (preFillValue == null) return;

            var expensesAxesValeur = new ExpensesAxesValeurModel
            {
                AxeID = axePrefill.AxeID,
                AxeValeurID = preFillValue
            };

            // ExpensesAxesValeurs must already be non-null here; unlike
            // fillAxesValuesFromTemplate, this method does not create it.
            expense.ExpensesAxesValeurs.Add(expensesAxesValeur);
            var paymentMethod = axeProvider.GetAxeValeur<PaymentMethodModel>(preFillValue.Value);

            // Personal methods always make the expense reimbursable. Professional ones make it
            // reimbursable only when they do not debit the company, so a company-debited card
            // gives false.
            if (!paymentMethod.IsPro)
                expense.IsReimbursable = true;
            else
                expense.IsReimbursable = !paymentMethod.IsDebitingCompany;
        }

        /// <summary>
        /// The provider returns 0 when there is no last method; mapping it to null makes
        /// fillPaymentmethod stop instead of prefilling ID 0.
        /// </summary>
        private int? getLastPaymentMethod(ExpenseCategoryModel categ, UserModel user)
        {
            int? lastPaymentMethodUsed = expenseProvider.GetLastPaymentMethodUsed(categ.ID, user.ID);
            if (lastPaymentMethodUsed == 0) lastPaymentMethodUsed = null;
            return lastPaymentMethodUsed;
        }

        private void fillAxeComplementaire(ExpenseModel expense, ExpenseCategoryModel categ, UserModel user)
        {
            // The same bestMatch list is passed to updateRebillableState for every axis in this
            // call, so whatever it accumulates spans the whole loop.
            List<Tuple<AxeStatusInCategModel, AxeValeurModel>> bestMatch = new List<Tuple<AxeStatusInCategModel, AxeValeurModel>>();

            // Category-specific axes (vehicles and the like) are excluded here: they are handled
            // in fillAxeSpecifics. Axes are processed by rank so that the rebillable matching sees
            // them in display order.
            foreach (var item in categ.AxeStatus.Where(s => s.Axe.Type != AxeTypes.Specific).OrderBy(s => s.Axe.RankOrder))
            {
                var expensesAxesValeur = new ExpensesAxesValeurModel
                {
                    AxeID = item.AxeID
                };

                // An entry is added for every axis before any skip test, so hidden or unprefilled
                // axes still end up with an empty entry.
                expense.ExpensesAxesValeurs.Add(expensesAxesValeur);

                // Checkbox axes always get "True" or "False" from their default, even when hidden,
                // and never reach the rebillable step because they set no AxeValeurID.
                if (item.Axe.Type == "Checkbox")
                {
                    expensesAxesValeur.Value = item.Axe.DefaultCheckboxValue == true ? "True" : "False";
                    continue;
                }

                // Hidden axes are left empty unless the axis allows its default while hidden.
                bool skipPrefill = item.Status == "Hidden" && item.Axe.ApplyDefaultAxeValueIfStatusHidden != true;

                if (!skipPrefill && item.Axe.SpecificCode == "CostCenter")
                {
                    if (item.PrefillType != null && item.PrefillType != "Nothing")
                    {
                        if (item.PrefillType == "Specific" && item.PrefillAxeValeurID.HasValue)
                            expensesAxesValeur.AxeValeurID = item.PrefillAxeValeurID;
                    }
                    else
                    {
                        // A cost center with no prefill type takes the user's default cost center,
                        // which may itself be null.
                        expensesAxesValeur.AxeValeurID = user.DefaultCostCenterID;
                    }
                }
                else if (!skipPrefill)
                {
                    if (item.PrefillType != null && item.PrefillType != "Nothing")
                    {
                        if (item.PrefillType == "Specific" && item.PrefillAxeValeurID.HasValue)
                            expensesAxesValeur.AxeValeurID = item.PrefillAxeValeurID;
                        if (item.PrefillType == "LastUsed")
                        {
                            // The last value is looked up within the expense's report, so
                            // ExpenseReportID must be set here. Combo axes store an ID as a
                            // string, which int.Parse turns back into AxeValeurID and which throws
                            // if the text is not numeric. Other axes keep the raw string, possibly
                            // null, in Value.
                            string s = axeProvider.GetLastAxePrefillValue(item.AxeID, expense.ExpenseReportID.Value);
                            if (item.Axe.IsCombo() && !string.IsNullOrEmpty(s))
                            {
                                expensesAxesValeur.AxeValeurID = int.Parse(s);
                            }
                            else
                            {
                                expensesAxesValeur.Value = s;
                            }
                        }
                    }
                    else
                    {
                        if (user.AxesPreFill != null && user.AxesPreFill.Any(axe => axe.AxeID == item.AxeID))
                        {
                            // valeur plus recente pour le même axe
                            string s = axeProvider.GetLastAxePrefillValue(item.AxeID, expense.ExpenseReportID.Value);
                            if (item.Axe.IsCombo() && !string.IsNullOrEmpty(s))
                            {
                                expensesAxesValeur.AxeValeurID = int.Parse(s);
                            }
                            else
                            {
                                expensesAxesValeur.Value = s;
                            }
                        }
                        else if (user.AxesPreFill?.Any(axe => axe.AxeID == item.AxeID) == true)
                        {
                            var preFillValue = user.AxesPreFill.First(axe => axe.AxeID == item.AxeID);
                            if (preFillValue.AxeValeurID.HasValue)
                                expensesAxesValeur.AxeValeurID = preFillValue.AxeValeurID;
                        }
                    }
                }

                // Only entries that ended up with an axis value ID take part in rebillable
                // matching.
                if (expensesAxesValeur.AxeValeurID.HasValue)
                {
                    updateRebillableState(expensesAxesValeur, item, expense, bestMatch);
                }
            }
        }

        /// <summary>
        /// Prefills vehicle IDs and meal type for axes specific to this category's type in the
        /// user's company. The filter keeps only axes that are not deleted and are visible or
        /// allowed a default while hidden. It excludes the listed codes and the road-vehicle axis,
        /// and runs in rank order.
        /// </summary>
        private void fillAxeSpecifics(ExpenseModel expense, ExpenseCategoryModel categ, UserModel user)
        {
            foreach (var item in categ.AxeStatus.Where(st =>
                         st.Axe.Deleted == null &&
                         (st.Status != "Hidden" || st.Axe.ApplyDefaultAxeValueIfStatusHidden == true) &&
                         st.Axe.CategTypeSpecific == categ.Type && st.Axe.SpecificCode != "Receipt" &&
                         st.Axe.SpecificCode != "Comment" && st.Axe.SpecificCode != "Description" &&
                         st.Axe.SpecificCode != "Rebillable" && st.Axe.SpecificCode != "Reimbursable" &&
                         st.Axe.SpecificCode != "PaymentMethod" && st.Axe.SpecificCode != "Tax" &&
                         st.Axe.SpecificCode != "AmountTTC" && st.Axe.SpecificCode != "AbroadExpense" &&
                         st.Axe.CategTypeSpecificCode != "AxeCatSpeRoadVehicule" &&
                         st.Axe.CompanyID == user.CompanyID).OrderBy(st => st.Axe.RankOrder).ToList())
            {
                // Fuel and vehicle axes write to separate expense fields. A "Specific" prefill
                // supplies the ID, and with no prefill type the user's DefaultVehicleID parameter
                // is looked up; if that vehicle is not found, the field stays unchanged.
                if (item.Axe.CategTypeSpecificCode == "AxeCatSpeFuelVehicule" || item.Axe.CategTypeSpecificCode == "AxeCatSpeVehicule")
                {
                    if (item.Status == "Hidden" && item.Axe.ApplyDefaultAxeValueIfStatusHidden != true)
                        continue;

                    if (item.PrefillType != null && item.PrefillType != "Nothing")
                    {
                        if (item.PrefillType == "Specific" && item.PrefillAxeValeurID.HasValue)
                        {
                            if (item.Axe.CategTypeSpecificCode == "AxeCatSpeFuelVehicule")
                            {
                                expense.FuelVehiculeID = item.PrefillAxeValeurID;
                            }
                            else
                            {
                                expense.AxeVehiculeID = item.PrefillAxeValeurID;
                            }
                        }
                    }
                    else
                    {
                        string defaultVehicleIDString = user.GetParameter(UserParameters.DefaultVehicleID);
                        VehiculeModel user_default_vehicle = null;

                        if (!string.IsNullOrEmpty(defaultVehicleIDString))
                        {
                            user_default_vehicle = vehicleProvider.GetVehicle(defaultVehicleIDString);
                        }

                        if (user_default_vehicle is not null)
                        {
                            if (item.Axe.CategTypeSpecificCode == "AxeCatSpeFuelVehicule")
                            {
                                expense.FuelVehiculeID = user_default_vehicle?.ID;
                            }
                            else
                            {
                                expense.AxeVehiculeID = user_default_vehicle?.ID;
                            }
                        }
                    }
                }

                // Meal type defaults to 1. A "Specific" prefill replaces it with the configured ID
                // cast to byte?, which yields null when that prefill has no value ID.
                if (item.Axe.CategTypeSpecificCode == "AxeCatSpeRestoMealType")
                {
                    expense.MealType = 1;

                    if (item.PrefillType == "Specific")
                        expense.MealType = (byte?)item.PrefillAxeValeurID;
                }
            }
        }
    }
}
