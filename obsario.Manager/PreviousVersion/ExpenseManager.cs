/*
 * Turns stored expense records into display models for the connected user. GetExpenses fetches
 * expenses through the expense provider and can attach each expense's pre-approval and
 * conversation summaries. GetExpenseViews then loads categories, analytic axes and translations in
 * batches, filling the shared categs and tradCache fields before mapping each expense.
 * expenseModelToViewModel rolls totals and alerts of split expenses up onto the parent model.
 * Small lookups are memoised in per-instance dictionaries: the payment axe per company, companies,
 * a vehicle's professional flag and currencies.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using ZendaNoFramework;
using obsario.Common;
using obsario.Model;
using obsario.Model.Attributes;
using obsario.Model.EntitySchemas;
using obsario.Model.Enum;
using obsario.Model.Provider;
using obsario.Model.QueryOptions;
using obsario.Properties;
using obsario.Provider;
using obsario.Services;
using Newtonsoft.Json;
using SQLite;
using telveTor.Exp.Pcl.Services;

using Mivoza.Pdf.Pcl;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Checksums;
using obsario.Common.Extentions;
using obsario.Services.AbstractService;
using obsario.common.Services;

namespace obsario.Manager
{
    public partial class ExpenseManager : BaseManager, IExpenseManager, In2fManager
    {
        #region Members

        [InjectField] private obsario.Provider.IExpenseProvider expenseProvider;
        [InjectField] private obsario.Provider.ITranslationProvider translationProvider;
        [InjectField] private obsario.Provider.IAxeProvider axeProvider;
        [InjectField] private obsario.Provider.IVehicleProvider vehicleProvider;
        [InjectField] private obsario.Provider.IUserProvider userProvider;
        [InjectField] private obsario.Provider.IReportProvider reportProvider;
        [InjectField] private obsario.Provider.ICategoryProvider categoryProvider;
        [InjectField] private obsario.Model.In2fContext context;
        [InjectField] private IAppManager appManager;
        [InjectField] private IReportManager reportManager;
        [InjectField] private IUserManager userManager;
        [InjectField] private ITaxManager taxManager;
        [InjectField] private IInternalMailManager internalMailManager;
        [InjectField] private obsario.Provider.ConnectedUser connectedUser;
        [InjectField] private ISyncManager syncManager;
        [InjectField] private obsario.Validation.BusinessLogic businessLogic;
        [InjectField] private obsario.Model.Provider.IExpensePendingProvider expensePendingProvider;
        [InjectField] private obsario.Provider.IDailyAllowanceProvider dailyAllowanceProvider;
        [InjectField] private obsario.Provider.ICompanyProvider companyProvider;
        [InjectField] private In2fRateService rateService;
        [InjectField] private CacheService cacheService;
        /// <summary>
        /// Filled from appManager.Devises on the first getDevise call and kept for the rest of this
        /// instance's life.
        /// </summary>
        private List<DeviseModel> devises;

        private Dictionary<int, VehiculeModel> vehiclesCache = new Dictionary<int, VehiculeModel>();

        #endregion

        #region Map
        /// <summary>
        /// Uses the connected user's culture and account, and never the rebillable-export mapping.
        /// </summary>
        public ExpenseDisplayModel MapExpenseModel(ExpenseModel expense)
        {
            return expenseModelToViewModel(expense, connectedUser.Culture, connectedUser.AccountID, false);
        }
        #endregion

        #region Utils
        /// <summary>
        /// The top-level model is built with the fourth argument true and every child entry with
        /// false. A parent with two children gets three entries in Childs: the parent itself first,
        /// then child1 and child2.
        /// </summary>
        private ExpenseDisplayModel expenseModelToViewModel(ExpenseModel expense, string culture, int accountID, bool isRebillableExport)
        {
            var model = expenseToModel(expense, culture, accountID, true, isRebillableExport);
            model.Childs = new List<ExpenseDisplayModel>();
            if (expense.Childs != null)
            {
                // A non-null but empty Childs list adds nothing, so the roll-up below is skipped
                // and the model keeps its own amounts.
                if (expense.Childs.Count > 0)
                {
                    model.Childs.Add(expenseToModel(expense, culture, accountID, false, isRebillableExport));
                }
                expense.Childs.ForEach(c => model.Childs.Add(expenseToModel(c, culture, accountID, false, isRebillableExport)));
            }
            if (model.Childs.Count > 0)
            {
                // The sums run over every entry, including the first one built from the parent
                // itself.
                model.AmountTaxe = model.Childs.Sum(c => c.AmountTaxe);
                // Net amount is derived rather than summed: with TTC 120, hotel tax 5, tip 5 and
                // summed tax 18, AmountHT is 120 - 5 - 5 - 18 = 92.
                model.AmountHT = model.AmountTTC - model.HotelTaxAmount - model.TipAmount - model.AmountTaxe;
                model.AmountReimbursed = model.Childs.Sum(c => c.AmountReimbursed);
                model.AmountReimbursedCalculated = model.Childs.Sum(c => c.AmountReimbursedCalculated);
                model.UserAmountTaxe = model.Childs.Sum(c => c.UserAmountTaxe);
                model.UserAmountHT = model.Childs.Sum(c => c.UserAmountHT);
                model.UserAmount = model.Childs.Sum(c => c.UserAmount);
                model.UserHotelTaxAmount = model.Childs.Sum(c => c.UserHotelTaxAmount);
                model.UserTipAmount= model.Childs.Sum(c => c.UserTipAmount);
                // Starts at 1, so the parent's own entry keeps its alerts, limits and blocking
                // occurrences. Those of the later entries move onto the top-level model.
                for (int i = 1; i < model.Childs.Count; i++)
                {
                    var child = model.Childs[i];
                    model.Alerts.AddRange(child.Alerts);
                    model.Limits.AddRange(child.Limits);
                    model.BlockingOccurences.AddRange(child.BlockingOccurences);
                    child.Alerts.Clear();
                    child.Limits.Clear();
                    child.BlockingOccurences.Clear();
                    // After this, child entries carry null lists, so code reading a child's
                    // alerts, limits or occurrences must allow for null.
                    child.Alerts = null;
                    child.Limits = null;
                    child.BlockingOccurences = null;
                }
                // The parent's per-tax breakdown is dropped once child entries exist.
                model.Taxes.Clear();
            }
            return model;
        }
        #endregion
        #region Methods
        public int CountExpenses(ExpenseQueryOptions options)
        {
            return expenseProvider.CountExpenses(options);
        }

        public ExpenseDoublonResult CheckForDoublon(ExpenseDoublonQueryOptions options)
        {
            return expenseProvider.CheckForDoublon(options);
        }

        public ExpensePerDiemMealResult CheckForPerDiemMeal(ExpensePerDiemMealQueryOptions options)
        {
            return expenseProvider.CheckForPerDiemMeal(options);
        }
        public List<ExpenseModel> GetExpenses(ExpenseQueryOptions options)
        {
            var list = expenseProvider.GetExpenses(options);
            // Comparing with true also covers a nullable flag, where null counts as not requested.
            if(options.IncludeExpensePreApprovedByExpense == true)
            {
                if (list.Any(e => e.ExpensePreApprovedByExpenseID != null))
                {
                    foreach (var expense in list.Where(e => e.ExpensePreApprovedByExpenseID != null))
                    {
                        // One provider call per expense that has a pre-approving expense.
                        expense.ExpensePreApprovedByExpense = expenseProvider.GetExpenseMissionOrder(expense.ExpensePreApprovedByExpenseID.Value, expense.ID);
                    }
                }
            }
            if (options.IncludeInternalMail == true)
            {
                // Summaries are matched by expense ID. First throws if a returned key has no
                // expense in the list.
                internalMailManager.GetExpensesConversationsSummaries(list.Select(e => e.ID).ToList()).ForEach(s =>
                {
                    var expense = list.First(e => e.ID == s.Key);
                    expense.ConversationsSummary = s.Value;
                });
            }            
            return list;
        }
        public List<ExpenseDisplayModel> GetExpenseViews(ExpenseQueryOptions options)
        {
            // Sets the flag on the caller's own options object before loading, so the change stays
            // visible to the caller.
            options.IncludePerDiem = true;
            var expenses = GetExpenses(options);
            var categIds = expenses.Where(e => e.ExpenseCategoryID != null).Select(e => e.ExpenseCategoryID).Distinct().ToList();
            // Only categories absent from cacheService are fetched in one provider call; the rest
            // are appended from the cache. The shared categs field is replaced on each call.
            var missingCategIDs = categIds.Where(i => !cacheService.Contains<ExpenseCategoryModel>(i)).ToList();
            categs = categoryProvider.GetCategories(missingCategIDs, true);
            categIds.Where(c => !missingCategIDs.Contains(c)).ForEach(i => categs.Add(cacheService.Get<ExpenseCategoryModel>(i, null)));
            // Gathers the names and all four limit and occurrence text codes so they are
            // translated in one batched call.
            var tradCodes = categs.Select(c => c.TradCode).ToList();
            tradCodes.AddRange(categs.Select(c => c.LimitAlertText));
            tradCodes.AddRange(categs.Select(c => c.LimitBlocText));
            tradCodes.AddRange(categs.Select(c => c.MaxOccurenceAlertText));
            tradCodes.AddRange(categs.Select(c => c.MaxOccurenceBlocText));
            var result = new List<ExpenseDisplayModel>();
            var rtProvider = DC.Resolve<IReportTypeProvider>();
            // Maps each report type ID to the account that owns it. That account, not the
            // connected user's, is passed when mapping an expense.
            var rts = new Dictionary<int, int>();
            // Cleared at the start of each call so entries from an earlier call are not reused.
            epdCache.Clear();
            List<AxeValeurAxeModel> axesValeurs = null;
            List<AxeModel> axes = null;
            if (options.LoadAxeValues == true)
            {
                // Value-based axe entries need the axe value itself. Free-text entries (null
                // AxeValeurID) only need the axe definition, cached or loaded.
                var axesValIds = expenses.SelectMany(e => e.ExpensesAxesValeurs).Where(a => a.AxeValeurID != null).Select(a => a.AxeValeurID.Value).Distinct().ToList();
                axesValeurs = axeProvider.GetAxeValeurs(axesValIds);
                tradCodes.AddRange(axesValeurs.Select(c => ((AxeValeurModel)c).TradCode));
                var axesIds = expenses.SelectMany(e => e.ExpensesAxesValeurs).Where(a => a.AxeValeurID == null).Select(a => a.AxeID).Distinct().ToList();
                var missingAxeIds = axesIds.Where(a => !cacheService.Contains<AxeModel>(a)).ToList();
                axes = axeProvider.GetAxes(missingAxeIds);
                axesIds.Where(a => !missingAxeIds.Contains(a)).ForEach(a => axes.Add(cacheService.Get<AxeModel>(a, null)));
                tradCodes.AddRange(axes.Select(c => c.TradCode));
            }
            tradCache = translationProvider.GetUserTranslation(tradCodes, connectedUser.Culture, connectedUser.AccountID);
            categs.ForEach(c =>
            {
                // When no translation matches, the default pair's Value is null, which triggers
                // the per-category fallback below.
                c.Name = tradCache.FirstOrDefault(t => t.Key == c.TradCode).Value;
                if(string.IsNullOrEmpty(c.Name))
                {
                    // The fallback resolves the category's report type on each use and translates
                    // with that report type's account.
                    var rt = DC.Resolve<IReportTypeProvider>().Get(c.ExpenseReportTypeID);
                    c.Name = translationProvider.GetUserTranslation(c.TradCode, connectedUser.Culture, rt.AccountID);
                }
            });
            expenses.ForEach(e =>
            {
                if (!rts.ContainsKey(e.ExpenseReportTypeID))
                {
                    // The report type is read through cacheService. When it is null the lambda
                    // returns early, so that expense is left out of the result entirely.
                    var rt = cacheService.Get<ExpenseReportTypeModel>(e.ExpenseReportTypeID, () => rtProvider.Get(e.ExpenseReportTypeID));
                    if (rt == null)
                        return;
                    
                    rts.Add(e.ExpenseReportTypeID, rt.AccountID);
                }    
                var model = expenseModelToViewModel(e, connectedUser.Culture, rts[e.ExpenseReportTypeID], options.IsRebillableExport.GetValueOrDefault());
                model.AxeValues = new List<AxeValeurAxeModel>();
                if (axes != null && axesValeurs != null)
                {
                    foreach (var expAxeValeur in e.ExpensesAxesValeurs)
                    {
                        // Loaded axe value objects are shared between expenses that reference the
                        // same value, so the Name set below is written onto the shared object.
                        var axeValeur = axesValeurs.Find(av => expAxeValeur.AxeValeurID == av.ID);
                        if (axeValeur == null)
                        {
                            // No loaded value matched: a free-text entry is built from the stored
                            // Value and the axe definition.
                            axeValeur = new AxeValeurAxeModel()
                            {
                                AxeID = expAxeValeur.AxeID,
                                Name = expAxeValeur.Value,
                                Axe = axes.Find(a => expAxeValeur.AxeID == a.ID)
                            };
                        }
                        else
                        {
                            axeValeur.Name = tradCache.FirstOrDefault(t => t.Key == axeValeur.TradCode).Value;
                            if (string.IsNullOrEmpty(axeValeur.Name))
                                axeValeur.Name = translationProvider.GetUserTranslation(axeValeur.TradCode, connectedUser.Culture, connectedUser.AccountID);
                        }
                        // The axe name goes through the same lookup: batched translation first,
                        // then a single translation call when that gives nothing.
                        axeValeur.Axe.Name = tradCache.FirstOrDefault(t => t.Key == axeValeur.Axe.TradCode).Value;
                        if (string.IsNullOrEmpty(axeValeur.Axe.Name))
                            axeValeur.Axe.Name = translationProvider.GetUserTranslation(axeValeur.Axe.TradCode, connectedUser.Culture, connectedUser.AccountID);
                        model.AxeValues.Add(axeValeur);                        
                    }
                }
                // The vehicle is attached only when axe values are requested.
                if (options.LoadAxeValues == true)
                    model.Vehicle = e.Vehicle;
                if (options.IncludeInternalGuests == true)
                {
                    if (e.MealInternalGuests != null)
                    {
                        // Guests are stored comma-separated. "A, B,," gives ["A", "B"], since
                        // empty parts are removed and the rest trimmed.
                        model.InternalGuests = e.MealInternalGuests.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).ToList();
                    }
                    model.MealType = e.MealType;
                }
                result.Add(model);
            });
            return result;
        }

        /// <summary>
        /// Returns -1 when the company has no axe with Type "Specific" and SpecificCode
        /// "PaymentMethod". That miss is not stored, so later calls query again.
        /// </summary>
        int getPaymentAxe(int companyID)
        {
            // The check and insert run under a lock on the dictionary, but the read below happens
            // after the lock is released.
            lock (companyPaymentAxeID)
            {
                if (!companyPaymentAxeID.ContainsKey(companyID))
                {
                    var paymentAxe = axeProvider.GetAxes(companyID).FirstOrDefault(a => a.Type == "Specific" && a.SpecificCode == "PaymentMethod");
                    if (paymentAxe == null)
                        return -1;
                    companyPaymentAxeID.Add(companyID, paymentAxe.ID);
                }
            }
            return companyPaymentAxeID[companyID];
        }

        /// <summary>
        /// Reads through cacheService and then this instance's dictionary. A null company is not
        /// stored, so it is looked up again on the next call.
        /// </summary>
        CompanyModel getCompany(int companyID)
        {
            if (!companies.ContainsKey(companyID))
            {
                var c = cacheService.Get<CompanyModel>(companyID, () => DC.Resolve<ICompanyProvider>().Get(companyID));
                if (c == null)
                    return null;
                companies.Add(companyID, c);
            }
            return companies[companyID];
        }


        /// <summary>
        /// A vehicle counts as professional when it is not flagged personal. An unknown vehicle
        /// gives false, and that answer is not stored.
        /// </summary>
        bool isVehiclePro(int vehicleID)
        {
            if (!vehiculesIsPro.ContainsKey(vehicleID))
            {
                var v = vehicleProvider.GetVehicle(vehicleID);
                if (v == null)
                    return false;
                vehiculesIsPro.Add(vehicleID, !v.IsVehiculePerso);
            }
            return vehiculesIsPro[vehicleID];
        }

        private DeviseModel getDevise(long deviseId)
        {
            if(devises == null)
            {
                devises = appManager.Devises;
            }
            // First throws if no currency has this ID.
            return devises.First(d => d.ID == deviseId);
        }
        #endregion
    }
}
