/*
 * Builds display views for expenses. GetExpenseViews fetches the expenses and loads their
 * categories, and optionally their analytic axes, from the cache or from providers in batches. It
 * requests all the translation codes they need in one call into the shared tradCache. It then maps
 * each expense into an ExpenseDisplayModel with translated names, guests, travel details and
 * reject metadata. The private helpers memoize per-key lookups in instance fields so repeated
 * lookups skip the providers. GetExpenseViews replaces the categs and tradCache fields and clears
 * epdCache on every call; getTrad reads tradCache under the same tradCacheLock.
 */
using obsario.common;
using obsario.common.Services;
using obsario.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using obsario.common.Helpers;
using obsario.Provider;
using obsario.Model.Enum;
using Mivoza.Pdf;
using obsario.SharedConfiguration;
using MediatR;

namespace obsario.Manager
{
    #region Partial methods

    public partial class ExpenseManager : BaseManager, IExpenseManager, In2fManager
    {
        /// <summary>
        /// Gets the expense display views matching the given options
        /// </summary>
        /// <param name="options">Options for method</param>
        /// <returns>List of expense display models</returns>
        public List<ExpenseDisplayModel> GetExpenseViews(ExpenseQueryOptions options)
        {
            // A null IncludePerDiem defaults to true; the caller's options object is changed in
            // place, so GetExpenses and the caller both see true.
            if (options.IncludePerDiem is null)
                options.IncludePerDiem = true;

            // Retrieve expenses
            List<ExpenseModel> expenses = GetExpenses(options);

            // Retrieve all categories
            List<int?> categIDs = expenses.Where(e => e.ExpenseCategoryID != null).Select(e => e.ExpenseCategoryID).Distinct().ToList();
            // Only category IDs missing from the cache go to the provider, in one batch, and
            // cached ones are appended after, so with IDs {3, 5} and 5 cached, the provider loads
            // 3 and 5 comes from the cache.
            List<int?> missingCategIDs = categIDs.Where(i => !cacheService.Contains<ExpenseCategoryModel>(i)).ToList();
            // Replaces the categs field, so categories from an earlier call are dropped.
            this.categs = categoryProvider.GetCategories(missingCategIDs);
            foreach (int? categId in categIDs.Where(c => !missingCategIDs.Contains(c)))
            {
                this.categs.Add(cacheService.Get<ExpenseCategoryModel>(categId));
            }

            // Get trad cache for statement filling
            List<string> cacheParams = categs.Select(c => c.TradCode).ToList();
            // Names plus limit and occurrence alert/block texts of every category are gathered so
            // one translation call covers them all.
            cacheParams.AddRange(categs.Select(c => c.LimitAlertText));
            cacheParams.AddRange(categs.Select(c => c.LimitBlocText));
            cacheParams.AddRange(categs.Select(c => c.MaxOccurenceAlertText));
            cacheParams.AddRange(categs.Select(c => c.MaxOccurenceBlocText));

            List<ExpenseDisplayModel> ret = new List<ExpenseDisplayModel>();
            var reportTypeAccountIds = new Dictionary<int, int>();
            // Emptied on each call so entries from an earlier call don't carry over.
            this.epdCache.Clear();
            List<AxeValeurAxeModel> axeValues = null;
            List<AxeModel> axes = null;
            // A null LoadAxeValues is treated as false, which also leaves axes and axeValues null.
            if (options.LoadAxeValues.GetValueOrDefault())
            {
                // Entries with an AxeValeurID point to predefined values loaded by ID; entries
                // without one keep a raw Value and only need their axe.
                List<int> axeValueIdsToSearch = expenses.SelectMany(e => e.ExpensesAxesValeurs)
                    .Where(a => a.AxeValeurID.HasValue).Select(a => a.AxeValeurID.Value).Distinct().ToList();
                axeValues = axeProvider.GetAxeValeurs(axeValueIdsToSearch);
                cacheParams.AddRange(axeValues.Select(c => c.TradCode));

                List<int> axeIdsToSearch = expenses.SelectMany(e => e.ExpensesAxesValeurs)
                    .Where(a => !a.AxeValeurID.HasValue).Select(a => a.AxeID).Distinct().ToList();
                // fetching from DB only one missing axe at a time would be time consuming, so only fetch missing ones all at once
                List<int> missingAxeIds = axeIdsToSearch.Where(a => !cacheService.Contains<AxeModel>(a)).ToList();
                // Same batching as categories: one provider call for all uncached axes, then
                // cached ones appended.
                axes = axeProvider.GetAxes(missingAxeIds);
                foreach (int axeIdToSearch in axeIdsToSearch.Where(a => !missingAxeIds.Contains(a)))
                {
                    axes.Add(cacheService.Get<AxeModel>(axeIdToSearch));
                }
                cacheParams.AddRange(axes.Select(c => c.TradCode));
            }


            // tradCache is shared with getTrad, so it is swapped under the same lock.
            lock (tradCacheLock)
            {
                this.tradCache = translationProvider.GetUserTranslation(cacheParams,
                connectedUser.Culture, connectedUser.AccountID);
            }


            categs.ForEach(c =>
            {
                // A category name falls back to the translation under its report type's account
                // when the connected user's account yields an empty string.
                c.Name = getTrad(c.TradCode, connectedUser.Culture, connectedUser.AccountID);
                if (string.IsNullOrEmpty(c.Name))
                {
                    ExpenseReportTypeModel rt = reportTypeProvider.Get(c.ExpenseReportTypeID);
                    c.Name = translationProvider.GetUserTranslation(c.TradCode, connectedUser.Culture, rt.AccountID);
                }
            });

            // Fill result with needed information
            foreach (ExpenseModel expense in expenses)
            {
                // Memoizes the report type's account ID per report type for this call only.
                if (!reportTypeAccountIds.ContainsKey(expense.ExpenseReportTypeID))
                {
                    ExpenseReportTypeModel expenseReportType = cacheService.Get<ExpenseReportTypeModel>(expense.ExpenseReportTypeID,
                        () => reportTypeProvider.Get(expense.ExpenseReportTypeID)
                        // initial behavior didn't throw if expense report type is null
                        // here again, but null is not cached
                    );
                    // Expenses whose report type can't be found are left out of the result; the ID
                    // isn't recorded, so the lookup is retried for the next expense of that type.
                    if (expenseReportType is null)
                        continue;

                    reportTypeAccountIds.Add(expense.ExpenseReportTypeID, expenseReportType.AccountID);
                }

                // The report type's account, not the user's, is passed to the mapper.
                ExpenseDisplayModel ed = expenseModelToViewModel(expense, connectedUser.Culture,
                    reportTypeAccountIds[expense.ExpenseReportTypeID], options.IsRebillableExport.GetValueOrDefault());
                // Always at least an empty list, even when axes weren't loaded.
                ed.AxeValues = new List<AxeValeurAxeModel>();
                // Both lists are only set when LoadAxeValues was true.
                if (axes != null && axeValues != null)
                {
                    foreach (ExpensesAxesValeurModel expAxeValeur in expense.ExpensesAxesValeurs)
                    {
                        // A match is the shared instance from axeValues, so its translated Name is
                        // written onto an object reused by every expense that has that value.
                        AxeValeurAxeModel axeValeur = axeValues.Find(av => expAxeValeur.AxeValeurID == av.ID);
                        if (axeValeur is null)
                        {
                            // With no predefined value, a new entry carries the raw Value as its
                            // name and the axe found by AxeID.
                            axeValeur = new AxeValeurAxeModel
                            {
                                AxeID = expAxeValeur.AxeID,
                                Name = expAxeValeur.Value,
                                Axe = axes.Find(a => expAxeValeur.AxeID == a.ID)
                            };
                        }
                        else
                        {
                            axeValeur.Name = getTrad(axeValeur.TradCode,
                                connectedUser.Culture, connectedUser.AccountID);
                        }
                        axeValeur.Axe.Name = getTrad(axeValeur.Axe.TradCode,
                            connectedUser.Culture, connectedUser.AccountID);
                        ed.AxeValues.Add(axeValeur);
                    }
                }

                if (options.LoadAxeValues.GetValueOrDefault())
                {
                    ed.Vehicle = expense.Vehicle;
                }

                if (options.IncludeInternalGuests.GetValueOrDefault())
                {
                    if (expense.MealInternalGuests != null)
                    {
                        // Comma-separated names are split, empties dropped and trimmed: "a, b,,c "
                        // gives ["a", "b", "c"].
                        ed.InternalGuests = expense.MealInternalGuests.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).ToList();
                    }

                    // MealType is only copied when internal guests are requested.
                    ed.MealType = expense.MealType;
                }

                if (options.IncludeExternalGuests.GetValueOrDefault())
                {
                    if (expense.MealExternalGuests != null)
                    {
                        ed.ExternalGuests = expense.MealExternalGuests.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).ToList();
                    }
                }

                //Mileage
                ed.FuelMileage = expense.FuelMileage;
                ed.FuelVolume = expense.FuelVolume;
                ed.FuelVehiculeID = expense.FuelVehiculeID;
                ed.AxeVehiculeID = expense.AxeVehiculeID;
                ed.MileageIsReturnedToHome = expense.MileageIsReturnedToHome;
                ed.MileageIsStartedFromHome = expense.MileageIsStartedFromHome;
                ed.MileageRateImputed = expense.MileageRateImputed;
                ed.MileageVehiculeID = expense.MileageVehiculeID;

                ed.PlaneArrival = expense.PlaneArrival;
                ed.PlaneArrivalTime = expense.PlaneArrivalTime;
                ed.PlaneCompany = expense.PlaneCompany;
                ed.PlaneDeparture = expense.PlaneDeparture;
                ed.PlaneDepartureTime = expense.PlaneDepartureTime;
                ed.PlaneFlightNumber = expense.PlaneFlightNumber;

                ed.RentalCarArrival = expense.RentalCarArrival;
                ed.RentalCarArrivalTime = expense.RentalCarArrivalTime;
                ed.RentalCarBrand = expense.RentalCarBrand;
                ed.RentalCarCompany = expense.RentalCarCompany;
                ed.RentalCarDeparture = expense.RentalCarDeparture;
                ed.RentalCarDepartureTime = expense.RentalCarDepartureTime;
                ed.RentalCarModel = expense.RentalCarModel;

                ed.TrainArrival = expense.TrainArrival;
                ed.TrainArrivalTime = expense.TrainArrivalTime;
                ed.TrainDeparture = expense.TrainDeparture;
                ed.TrainDepartureTime = expense.TrainDepartureTime;
                ed.TrainNumber = expense.TrainNumber;

                ed.TimeQuantity = expense.TimeQuantity;
                // TimePeriod is dropped when there is no TimeQuantity.
                ed.TimePeriod = expense.TimeQuantity == null ? null : expense.TimePeriod;
                ed.TimeRate = expense.TimeRate;

                ed.ExpenseModel = expense;

                // The null-conditional makes a null metadata list compare as false, so it is
                // skipped.
                if (expense.ExpenseMetadatas?.Count > 0)
                {
                    ExpenseMetadataModel expenseMetadata = expense.ExpenseMetadatas.FirstOrDefault(m => m.Key == "RejectComment");
                    ed.RejectComment = expenseMetadata?.Value;
                    expenseMetadata = expense.ExpenseMetadatas.FirstOrDefault(m => m.Key == "RejectDate");
                    // The date must match "dd/MM/yyyy HH:mm:ss" exactly; a missing or differently
                    // formatted value leaves RejectDate unset.
                    if (DateTime.TryParseExact(expenseMetadata?.Value, "dd/MM/yyyy HH:mm:ss", null, System.Globalization.DateTimeStyles.None, out DateTime date))
                        ed.RejectDate = date;
                }
                ret.Add(ed);
            }

            return ret;
        }

        /// <summary>
        /// Finds the company's axe whose Type is "Specific" and SpecificCode is "PaymentMethod",
        /// caching its ID per company; -1 means none, and that result isn't cached, so the lookup
        /// repeats on each call.
        /// </summary>
        private int getPaymentAxe(int companyID)
        {
            // The dictionary itself serves as the lock object.
            lock (companyPaymentAxeID)
            {
                if (!companyPaymentAxeID.ContainsKey(companyID))
                {
                    AxeModel paymentAxe = this.axeProvider.GetAxes(companyID)
                        .FirstOrDefault(a => a.Type == "Specific" && a.SpecificCode == "PaymentMethod");
                    if (paymentAxe is null)
                        return -1;

                    companyPaymentAxeID.Add(companyID, paymentAxe.ID);
                }
            }
            return companyPaymentAxeID[companyID];
        }
        private CompanyModel getCompany(int companyID)
        {
            // Memoizes companies per ID on top of the cache service; a null company isn't stored,
            // so it is looked up again next time.
            if (!companies.ContainsKey(companyID))
            {
                CompanyModel company = cacheService.Get<CompanyModel>(companyID, () => companyProvider.Get(companyID, null));
                if (company is null)
                    return null;
                companies.Add(companyID, company);
            }
            return companies[companyID];
        }

        /// <summary>
        /// A vehicle counts as professional when it is not flagged personal; an unknown vehicle
        /// returns false without being cached.
        /// </summary>
        private bool isVehiclePro(int vehicleID)
        {
            lock (vehiculesIsPro)
            {
                if (!vehiculesIsPro.ContainsKey(vehicleID))
                {
                    var v = vehicleProvider.GetVehicle(vehicleID);
                    if (v is null)
                        return false;

                    vehiculesIsPro.Add(vehicleID, !v.IsVehiculePerso);
                }
                return vehiculesIsPro[vehicleID];
            }
        }

        private DeviseModel getDevise(long deviseId)
        {
            // Currencies are taken from appManager once, on first use, and kept for later calls.
            if (this.devises is null)
            {
                this.devises = appManager.Devises;
            }
            // First throws InvalidOperationException when no currency has the given ID.
            return this.devises.First(d => d.ID == deviseId);
        }
        /// <summary>
        /// Returns the translation from tradCache or, when absent, fetches that single code and
        /// lets CollectionHelper.GetOrFill store it.
        /// </summary>
        private string getTrad(string tradCode, string culture, int accountID)
        {
            lock (tradCacheLock)
            {
                return CollectionHelper.GetOrFill(this.tradCache, tradCode, () =>
                    translationProvider.GetUserTranslation(tradCode, culture, accountID));
            }
        }
    }

    #endregion
}
