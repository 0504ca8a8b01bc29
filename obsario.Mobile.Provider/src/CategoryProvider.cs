/*
 * Reads expense categories for the mobile app from a local SQLite database and turns the rows into
 * ExpenseCategoryModel objects through DefaultMapper. Some reads go through MobileCacheProvider:
 * lists per report type are kept under "categories_rt_{id}" and fully built single categories
 * under "category_{id}", so later calls return the cached object without querying again.
 * GetCategories(ids) and GetCategory both call the private getCategoryLimits. It splits a
 * category's limits into plain limits and one display group per axe, each holding that axe's value
 * limits, axe-level limits and forfeits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using obsario.Provider;
using obsario.Model;
using obsario.Model.Models;
using ZendaNoFramework;
using obsario.Mobile.Provider.DbEntities;
using obsario.Mobile.Provider.AutoMapper;
using obsario.common.Helpers;
using obsario.common;
using System.Threading.Tasks;

namespace obsario.Mobile.Provider
{
    public class CategoryProvider : SqlBaseProvider, ICategoryProvider
    {
        /// <summary>
        /// Both fields are filled by InjectField injection and have no assignment in this class.
        /// Every query starts from the SQLiteConnection returned by dbProvider.Get().
        /// </summary>
        [InjectField]
        private IDbProvider dbProvider;
        /// <summary>
        /// Read only for its AccountID, when GetCategories is called without ids.
        /// </summary>
        [InjectField]
        private ConnectedUser connectedUser;

        public ExpenseCategoryModel CloneCategory(int expenseCategoryID)
        {
            throw new NotImplementedException();
        }

        public void Delete(int id)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns the non-deleted categories of one report type. For report type 7 the key is
        /// "categories_rt_7". The first call queries and caches the list, and later calls get the
        /// cached list even if rows have changed since. These models carry no Limits or TaxTypes.
        /// </summary>
        public List<ExpenseCategoryModel> GetCategories(int expenseReportTypeID, int companyID = 0)
        {
            if (!MobileCacheProvider.Contains($"categories_rt_{expenseReportTypeID}"))
                MobileCacheProvider.Add($"categories_rt_{expenseReportTypeID}", DefaultMapper.Mapper.MapToExpenseCategoryModel(dbProvider.Get().Table<ExpenseCategory>().Where(c => c.ExpenseReportTypeID == expenseReportTypeID && c.Deleted == null).ToList()).ToList());
            return MobileCacheProvider.Get<List<ExpenseCategoryModel>>($"categories_rt_{expenseReportTypeID}");
        }

        /// <summary>
        /// Not cached. Only ID, Type and TradCode are filled, and only for activated, non-deleted
        /// categories of the report type.
        /// </summary>
        public List<ExpenseCategoryModel> GetActiveCategoriesInfos(int expenseReportTypeID)
        {
            return dbProvider.Get().Table<ExpenseCategory>().Where(c => c.ExpenseReportTypeID == expenseReportTypeID && c.Deleted == null && c.Activated).Select(v => new ExpenseCategoryModel { ID = v.ID, Type = v.Type, TradCode = v.TradCode }).ToList();
        }

        /// <summary>
        /// With ids, each non-null id found in cache is taken as is and the rest are loaded in one
        /// query and given limits. With ids null, every category under a non-deleted report type of
        /// the connected account is loaded. Fetched models come first and cached ones are appended.
        /// Example: ids {3, null, 5} with only 5 cached queries "in (3)" and returns [3, 5]. A
        /// cached id listed twice appears twice, while an uncached id listed twice comes back once.
        /// Fetched models are not written to cache.
        /// </summary>
        public List<ExpenseCategoryModel> GetCategories(IEnumerable<int?> ids = null, bool withAllRate = false)
        {
            List<ExpenseCategoryModel> result = new List<ExpenseCategoryModel>();

            // Holds only the non-null ids that had no cache entry.
            List<int?> idsToFetch = new List<int?>();
            if (ids != null)
            {
                foreach (int? id in ids)
                {
                    if (id != null)
                    {
                        if (MobileCacheProvider.Contains($"category_{id}"))
                            result.Add(MobileCacheProvider.Get<ExpenseCategoryModel>($"category_{id}"));
                        else
                            idsToFetch.Add(id);
                    }
                }
            }

            var db = dbProvider.Get();           
            List<ExpenseCategory> categories;

            // Three cases: cache misses give an IN query, null ids give the account-wide query,
            // and ids that were all cached or all null (or an empty sequence) give no rows,
            // leaving only the cached entries.
            if (idsToFetch.Any())
            {
                // The ids are joined with commas into the SQL text, so [3, 8] becomes "in (3,8)".
                var dbIdsToFetch = idsToFetch.Where(id => id != null).Select(id => (int)id).ToArray();
                categories = db.Query<ExpenseCategory>("select * from ExpenseCategories where ID in (" + string.Join(",", dbIdsToFetch) + ")");
            }
            else if (ids == null)
            {
                // Only the report type's Deleted column and AccountID are checked here; the
                // category's own Deleted column is not part of this query.
                categories = db.Query<ExpenseCategory>("select ExpenseCategories.* from ExpenseCategories inner join ExpenseReportTypes rt on rt.ID = ExpenseCategories.ExpenseReportTypeID where rt.Deleted is null and rt.AccountID = " + connectedUser.AccountID);
            }
            else
            {
                categories = new List<ExpenseCategory>();
            }

            List<ExpenseCategoryModel> categoryModels = DefaultMapper.Mapper.MapToExpenseCategoryModel(categories).ToList();
            // Each fetched category runs its own set of limit queries with specific limits loaded;
            // cached entries keep the Limits they already carry.
            foreach (ExpenseCategoryModel category in categoryModels)
            {
                var limitsTuple = getCategoryLimits(db, category.ID, true);
                var limits = limitsTuple.Item1;
                var axeLimits = limitsTuple.Item2;

                category.Limits = limits;
                category.AxeLimits = axeLimits;
            }

            categoryModels.AddRange(result);

            return categoryModels;
        }

        /// <summary>
        /// On a cache miss, builds the full model: limits, flat-rate deduction, current tax rates
        /// and axe statuses. It then stores the model under "category_{id}". Every later call with
        /// the same id skips all of this and returns the cached object.
        /// </summary>
        public ExpenseCategoryModel GetCategory(int id, ExpenseCategoryLoadOptions options = null)
        {
            if (!MobileCacheProvider.Contains($"category_{id}"))
            {
                var db = dbProvider.Get();
                var categoryDb = db.Find<ExpenseCategory>(id);

                var result = DefaultMapper.Mapper.MapToExpenseCategoryModel(categoryDb);

                var limitsTuple = getCategoryLimits(db, result.ID, true);
                var limits = limitsTuple.Item1;
                var axeLimits = limitsTuple.Item2;

                result.Limits = limits;
                result.AxeLimits = axeLimits;


                // The deduction is attached only when the template id is set and the template row
                // exists; its amounts are ordered by AppliesFrom, oldest first.
                if (result.FlatRateDeductionTemplateId.HasValue)
                {
                    var deduction = db.Table<FlatRateDeductionTemplate>().FirstOrDefault(r => r.ID == result.FlatRateDeductionTemplateId);
                    if (deduction != null)
                    {
                        var amounts = db.Table<FlatRateDeductionTemplateAmount>().Where(r => r.FlatRateDeductionTemplateID == deduction.ID).OrderBy(a => a.AppliesFrom).ToList();
                        result.FlatRateDeduction = DefaultMapper.Mapper.MapToFlatRateDeductionTemplateModel(deduction);
                        result.FlatRateDeduction.FlatRateDeductionTemplateAmounts = DefaultMapper.Mapper.MapToFlatRateDeductionTemplateAmountModel(amounts).ToList();
                    }
                }


                // Tax types whose TaxType row is not Activated are left out.
                result.TaxTypes = new List<TaxTypeModel>();
                foreach (var tax in db.Table<ExpenseCategTaxType>().Where(l => l.ExpenseCategoryID == result.ID).ToList())
                {
                    var tt = db.Find<TaxType>(tax.TaxTypeID);
                    if (tt.Activated)
                    {
                        TaxTypeModel t = DefaultMapper.Mapper.MapToTaxTypeModel(tt);
                        t.Rates = new List<TaxRateModel>();
                        // Picks the rate in force today. Rates are sorted newest AppliesFrom
                        // first, and the first one not later than DateTime.Today is taken. With
                        // rates starting two months ago, one month ago and next month, the one
                        // from one month ago wins. If every rate starts in the future, null is
                        // passed to MapToTaxRateModel.
                        t.Rates.Add(DefaultMapper.Mapper.MapToTaxRateModel(db.Table<TaxRate>().Where(tr => tr.TaxTypeID == tt.ID).OrderByDescending(r => r.AppliesFrom).FirstOrDefault(r => r.AppliesFrom <= DateTime.Today)));

                        result.TaxTypes.Add(t);
                    }
                }

                // Axe statuses are loaded last, and the model is cached only after every part
                // above is set.
                result.AxeStatus = GetAxeStatus(result);
                MobileCacheProvider.Add($"category_{id}", result);
            }

            return MobileCacheProvider.Get<ExpenseCategoryModel>($"category_{id}");
        }

        /// <summary>
        /// Only category.ID is read. Each status row gets its Axe through a separate Find on the
        /// axe id.
        /// </summary>
        public List<AxeStatusInCategModel> GetAxeStatus(ExpenseCategoryModel category)
        {
            var db = dbProvider.Get();
            var result = new List<AxeStatusInCategModel>();
            foreach(var axeStatus in db.Table<AxeStatusInCateg>().Where(l=> l.ExpenseCategoryID == category.ID).ToList())
            {
                var axeStatusModel = DefaultMapper.Mapper.MapToAxeStatusInCategModel(axeStatus);
                axeStatusModel.Axe = DefaultMapper.Mapper.MapToAxeModel(db.Find<DbEntities.Axe>(axeStatusModel.AxeID));
                result.Add(axeStatusModel);
            }

            return result;
        }

        /// <summary>
        /// Returns the plain limits and the per-axe display groups. When loadSpecificLimits is
        /// false, the second item is an empty list and no axe tables are queried. Both callers in
        /// this class pass true.
        /// </summary>
        private (List<ExpenseCategoryLimitModel>, List<ExpenseCategoryAxeLimitDisplayModel>) getCategoryLimits(SQLiteConnection db, int categoryID, bool loadSpecificLimits)
        {
            var dbLimits = db.Table<ExpenseCategoryLimit>().Where(l => l.ExpenseCategoryID == categoryID).ToList();
            var limits = DefaultMapper.Mapper.MapToExpenseCategoryLimitModel(dbLimits).ToList();
            // Plain limits have neither AxeValeurID nor SpecificAxeID. OrderBy(!IsAlert) sorts
            // false before true, so alert limits come first. Within each half, limits are ordered
            // by CommonHelper.GetPeriodsNumber of their Period, smallest first.
            var lastLimits = limits.Where(l => l.AxeValeurID == null && l.SpecificAxeID == null).OrderBy(l => !l.IsAlert).ThenBy(l => CommonHelper.GetPeriodsNumber(l.Period)).ToList();
            if (loadSpecificLimits)
            {
                var dbValeurForfeits = db.Table<AxeValeurForfeit>().Where(l => l.ExpenseCategoryID == categoryID).ToList();
                var valeurForfeits = DefaultMapper.Mapper.MapToAxeValeurForfeitModel(dbValeurForfeits).ToList();

                var valeurLimits = limits.Where(l => l.AxeValeurID != null).ToList();
                var axeLimits = limits.Where(l => l.SpecificAxeID != null).ToList();

                // Collects the axe value ids used by value limits and by forfeits, without
                // duplicates, so that one query loads all of those values.
                var ids = valeurLimits.Select(l => (int)l.AxeValeurID).Concat(valeurForfeits.Select(l => l.AxeValeurID)).Distinct().ToList();
                List<AxeValeurModel> valeurs;
                if (ids.Any())
                {
                    var valeurDb = db.Query<AxeValeur>($"select * from AxeValeurs where ID in ({string.Join(", ", ids)})");
                    valeurs = DefaultMapper.Mapper.MapToAxeValeurModel<AxeValeurModel>(valeurDb).ToList();
                }
                else
                {
                    valeurs = new List<AxeValeurModel>();
                }
                // Maps each loaded value ID to its axe ID. A value id with no matching row has no
                // entry here.
                var valeurAxeDic = valeurs.ToDictionary(v => v.ID, v => v.AxeID);

                var speAxeIDs = axeLimits.Select(l => (int)l.SpecificAxeID).Distinct().ToList();
                // The axes needed are those owning a loaded value plus those named directly by
                // axe-level limits. Duplicates are removed before the single query.
                var axeIDs = valeurs.Select(v => v.AxeID).Concat(speAxeIDs).Distinct().ToList();
                List<AxeModel> axes;
                if (axeIDs.Any())
                {
                    var axeDb = db.Query<Axe>($"select * from Axes where ID in ({string.Join(", ", axeIDs)})");
                    axes = DefaultMapper.Mapper.MapToAxeModel(axeDb).ToList();
                }
                else
                {
                    axes = new List<AxeModel>();
                }

                // One group is made per loaded axe, keyed by axe ID, with empty lists. Company is
                // built with only its ID set.
                var axeDic = axes.Select(a => new ExpenseCategoryAxeLimitDisplayModel
                {
                    Axe = a,
                    Company = new CompanyModel { ID = a.CompanyID },
                    ExpenseCategoryAxeValeurLimits = new List<ExpenseCategoryLimitModel>(),
                    ExpenseCategoryAxeValeurForfeits = new List<AxeValeurForfeitModel>()
                }).ToDictionary(m => m.Axe.ID, m => m);

                // On traite d'abord les limites de plafond
                foreach (ExpenseCategoryLimitModel limit in valeurLimits)
                {
                    // Each value limit queries the grantings of its own value, so two limits on
                    // the same value run the same query twice.
                    int axeValueID = (int)limit.AxeValeurID;
                    int axeID;

                    // On ignore si on trouve pas l'axe
                    if (valeurAxeDic.TryGetValue(axeValueID, out axeID) && axeDic.TryGetValue(axeID, out ExpenseCategoryAxeLimitDisplayModel axe))
                    {
                        var dbGrantings = db.Table<AxeValeurGranting>().Where(g => g.AxeValeurID == axeValueID).ToList();
                        limit.AxeValeurGrantings = DefaultMapper.Mapper.MapToAxeValeurGrantingModel(dbGrantings).ToList();

                        // Si l'axe est trouvé on ajoute directement la limit à l'axe
                        axe.ExpenseCategoryAxeValeurLimits.Add(limit);
                    }
                }

                // Puis on traite les limites de l'axe lui-même
                foreach (ExpenseCategoryLimitModel limit in axeLimits)
                {
                    int axeID = (int)limit.SpecificAxeID;
                    if (axeDic.TryGetValue(axeID, out ExpenseCategoryAxeLimitDisplayModel axe))
                    {
                        // Axe-level limits get an empty grantings list and point SpecificAxe at
                        // the axe model from the group they join.
                        limit.AxeValeurGrantings = new List<AxeValeurGrantingModel>();
                        limit.SpecificAxe = axe.Axe;
                        axe.ExpenseCategoryAxeValeurLimits.Add(limit);
                    }
                }

                // Enfin on ajoute les forfaits
                foreach (AxeValeurForfeitModel forfeit in valeurForfeits)
                {
                    int axeValueID = forfeit.AxeValeurID;
                    int axeID;

                    // On ignore si on trouve pas l'axe
                    if (valeurAxeDic.TryGetValue(axeValueID, out axeID) && axeDic.TryGetValue(axeID, out ExpenseCategoryAxeLimitDisplayModel axe))
                    {
                        // Forfeits are handled like value limits: they are dropped if their value
                        // or axe is missing, and otherwise get their value's grantings.
                        var dbGrantings = db.Table<AxeValeurGranting>().Where(g => g.AxeValeurID == axeValueID).ToList();
                        forfeit.AxeValeurGrantings = DefaultMapper.Mapper.MapToAxeValeurGrantingModel(dbGrantings).ToList();
                        // Si l'axe est trouvé on ajoute directement le forfait à l'axe
                        axe.ExpenseCategoryAxeValeurForfeits.Add(forfeit);
                    }
                }

                List<ExpenseCategoryAxeLimitDisplayModel> axeLimitsDisplay = axeDic.Values.ToList();
                return (lastLimits, axeLimitsDisplay);
            }
            else
            {
                return (lastLimits, new List<ExpenseCategoryAxeLimitDisplayModel>());
            }
        }

        public void Save(ExpenseCategoryModel categ)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns activated, non-deleted categories of the report type whose
        /// AutoCreateExpenseCount is above zero. Only ID, AutoCreateExpenseCount and Type are
        /// filled. Axe statuses are built inline the same way GetAxeStatus does. Results are not
        /// cached.
        /// </summary>
        public List<ExpenseCategoryModel> GetCategoriesIdWithAutoCreatedExpenses(int expenseReportTypeID)
        {
            var db = dbProvider.Get();
            var queryResult = db.Table<ExpenseCategory>().Where(c => c.Activated && c.ExpenseReportTypeID == expenseReportTypeID && c.AutoCreateExpenseCount > 0 && c.Deleted == null).Select(c => new ExpenseCategoryModel
            {
                ID = c.ID,
                AutoCreateExpenseCount = c.AutoCreateExpenseCount,
                Type = c.Type
            }).ToList();

            foreach (ExpenseCategoryModel category in queryResult)
            {
                category.AxeStatus = new List<AxeStatusInCategModel>();
                foreach(var axeStatus in db.Table<AxeStatusInCateg>().Where(l=> l.ExpenseCategoryID == category.ID).ToList())
                {
                    var axeStatusModel = DefaultMapper.Mapper.MapToAxeStatusInCategModel(axeStatus);
                    axeStatusModel.Axe = DefaultMapper.Mapper.MapToAxeModel(db.Find<DbEntities.Axe>(axeStatusModel.AxeID));
                    category.AxeStatus.Add(axeStatusModel);
                }
            }

            return queryResult;
        }

        /// <summary>
        /// Returns every limit of the category in query order. Plain, value and axe-level limits
        /// are all included, with no sorting, no grantings and only the listed fields set.
        /// </summary>
        public List<ExpenseCategoryLimitModel> GetCategoryLimits(int categoryID)
        {
            var db = dbProvider.Get();

            return db.Table<ExpenseCategoryLimit>().Where(l => l.ExpenseCategoryID == categoryID).Select(l => new ExpenseCategoryLimitModel
            {
                ID = l.ID,
                Period = l.Period,
                IsAlert = l.IsAlert,
                AxeValeurID = l.AxeValeurID,
                CalculationMode = l.CalculationMode,
                SpecificAxeID = l.SpecificAxeID
            }).ToList();
        }

        /// <summary>
        /// An unknown id leaves c null, so reading c.ID throws NullReferenceException. Only the
        /// occurrence fields and TradCode are copied.
        /// </summary>
        public ExpenseCategoryModel GetCategoryOccurenceInfo(int id)
        {
            var db = dbProvider.Get();
            var c = db.Table<ExpenseCategory>().FirstOrDefault(c => c.ID == id);
            return new ExpenseCategoryModel
            {
                ID = c.ID,
                MaxOccurenceActivated = c.MaxOccurenceActivated,
                MaxOccurencePeriod = c.MaxOccurencePeriod,
                TradCode = c.TradCode
            };
        }

        public int GetExpenseCount(int expenseCategoryID)
        {
            throw new NotImplementedException();
        }

        public int GetCategoryCount(int reportTypeID, List<string> types)
        {
            throw new NotImplementedException();
        }

        public CategoryDisplayerModel GetDisplayerModel(int categoryId)
        {
            throw new NotImplementedException();
        }

        public Task<IEnumerable<CategoryReceiptStatus>> GetReceiptStatusForEachCompanyAsync(int categoryId)
        {
            throw new NotImplementedException();
        }
    }
}
