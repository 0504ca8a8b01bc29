/*
 * Reads expense-category spending limits and flat-rate forfeits from the local database through
 * dbProvider and maps the rows to models with DefaultMapper. Each async method wraps its
 * synchronous counterpart in an already completed task, so the query runs on the caller's thread.
 * GetLimitingAxe uses the type string to choose between the limit table and the forfeit table. Its
 * private helpers then find which axis a category is limited by.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using obsario.common.Helpers;
using obsario.Model;
using obsario.Model.Models;
using obsario.Mobile.Provider.AutoMapper;
using obsario.Provider;

namespace obsario.Mobile.Provider
{
    public partial class CategoryLimitsProvider : ICategoryLimitsProvider
    {
        /// <summary>
        /// Get() is called again for each query rather than its result being kept in a field.
        /// </summary>
        private readonly IDbProvider dbProvider;

        public CategoryLimitsProvider(IDbProvider dbProvider)
        {
            this.dbProvider = dbProvider;
        }

        public AxeValeurForfeitModel GetAxeValueForfeit(int categoryID, int axeValeurID)
        {
            // If several rows match the category and axis value, the first one the table yields is
            // used.
            var forfeit = dbProvider.Get().Table<DbEntities.AxeValeurForfeit>()
                .FirstOrDefault(avf => avf.ExpenseCategoryID == categoryID && avf.AxeValeurID == axeValeurID);

            return DefaultMapper.Mapper.MapToAxeValeurForfeitModel(forfeit);
        }

        public Task<AxeValeurForfeitModel> GetAxeValueForfeitAsync(int categoryID, int axeValeurID)
        {
            return Task.FromResult(this.GetAxeValueForfeit(categoryID, axeValeurID));
        }

        public ExpenseCategoryLimitModel GetAxeValueLimit(int categoryID, int axeValeurID)
        {
            var limit = dbProvider.Get().Table<DbEntities.ExpenseCategoryLimit>()
                .FirstOrDefault(ecl => ecl.ExpenseCategoryID == categoryID && ecl.AxeValeurID == axeValeurID);

            return DefaultMapper.Mapper.MapToExpenseCategoryLimitModel(limit);
        }

        public Task<ExpenseCategoryLimitModel> GetAxeValueLimitAsync(int categoryID, int axeValeurID)
        {
            return Task.FromResult(this.GetAxeValueLimit(categoryID, axeValeurID));
        }

        public LimitingAxeResponse GetLimitingAxe(int categoryID, int companyID, string type)
        {
            // "Limit" and "Proportional" both resolve through the limit table, compared
            // case-insensitively; type must not be null because Equals is called on it.
            if (type.Equals("Limit", StringComparison.OrdinalIgnoreCase) || type.Equals("Proportional", StringComparison.OrdinalIgnoreCase))
            {
                return getLimitAxe(categoryID, companyID);
            }
            else if (type.Equals("Forfeit", StringComparison.OrdinalIgnoreCase))
            {
                return getForfeitAxe(categoryID, companyID);
            }

            // Any other type string, including an empty one, yields no response.
            return null;
        }

        public Task<LimitingAxeResponse> GetLimitingAxeAsync(int categoryID, int companyID, string type)
        {
            return Task.FromResult(this.GetLimitingAxe(categoryID, companyID, type));
        }

        private LimitingAxeResponse getLimitAxe(int categoryID, int companyID)
        {
            // Only rows tied to an axis count, through either a specific axis or an axis value,
            // and the first such row decides the axis for the whole category.
            var limit = dbProvider.Get().Table<DbEntities.ExpenseCategoryLimit>()
                .FirstOrDefault(ecl => ecl.ExpenseCategoryID == categoryID && (ecl.SpecificAxeID != null || ecl.AxeValeurID != null));

            if (limit == null)
                return null;

            // A specific axis ID takes precedence; otherwise the axis comes from the referenced
            // AxeValeur row, e.g. SpecificAxeID null and AxeValeurID 7 gives the AxeID of value 7.
            int? axeID = limit.SpecificAxeID ?? dbProvider.Get().Table<DbEntities.AxeValeur>()
                .FirstOrDefault(av => av.ID == limit.AxeValeurID)?.AxeID;

            // Reached when that AxeValeur row does not exist.
            if (axeID == null)
                return null;

            return new LimitingAxeResponse
            {
                AxeID = axeID.Value,
                IsSpecific = limit.SpecificAxeID != null,
            };
        }

        private LimitingAxeResponse getForfeitAxe(int categoryID, int companyID)
        {
            var forfeit = dbProvider.Get().Table<DbEntities.AxeValeurForfeit>()
                .FirstOrDefault(avf => avf.ExpenseCategoryID == categoryID);

            if (forfeit == null)
                return null;

            return new LimitingAxeResponse
            {
                AxeID = dbProvider.Get().Table<DbEntities.AxeValeur>().FirstOrDefault(av => av.ID == forfeit.AxeValeurID).AxeID,
                IsSpecific = false,
            };
        }

        public List<ExpenseCategoryLimitModel> GetLimits(int categoryID)
        {
            // Only general limits, with neither an axis value nor a specific axis, are returned
            // here.
            var limits = dbProvider.Get().Table<DbEntities.ExpenseCategoryLimit>()
                .Where(l => l.ExpenseCategoryID == categoryID && l.AxeValeurID == null && l.SpecificAxeID == null)
                .ToList();

            List<ExpenseCategoryLimitModel> categoryLimits = new List<ExpenseCategoryLimitModel>();

            // Alerts come first because false sorts before true in !IsAlert, then within each
            // group the limits run in ascending GetPeriodsNumber order of their period.
            foreach (var limit in limits.OrderBy(l => !l.IsAlert).ThenBy(l => CommonHelper.GetPeriodsNumber(l.Period)))
            {
                var model = DefaultMapper.Mapper.MapToExpenseCategoryLimitModel(limit);
                // A null or zero maximum becomes 0 and leaves the flag false, so only a positive
                // amount counts as capped.
                model.MaxProportionalAmountCapped = model.MaxProportionalAmount.GetValueOrDefault() > 0;
                categoryLimits.Add(model);
            }
            return categoryLimits;
        }

        public Task<List<ExpenseCategoryLimitModel>> GetLimitsAsync(int categoryID)
        {
            return Task.FromResult(this.GetLimits(categoryID));
        }

        public ExpenseCategoryLimitModel GetSpecificAxeValueLimit(int categoryID, int axeID, string axeValue)
        {
            // Category, axis and value must all match.
            var limit = dbProvider.Get().Table<DbEntities.ExpenseCategoryLimit>()
                .FirstOrDefault(ecl => ecl.ExpenseCategoryID == categoryID && ecl.SpecificAxeID == axeID && ecl.SpecificValue == axeValue);

            return DefaultMapper.Mapper.MapToExpenseCategoryLimitModel(limit);
        }

        public Task<ExpenseCategoryLimitModel> GetSpecificAxeValueLimitAsync(int categoryID, int axeID, string axeValue)
        {
            return Task.FromResult(this.GetSpecificAxeValueLimit(categoryID, axeID, axeValue));
        }
    }
}
