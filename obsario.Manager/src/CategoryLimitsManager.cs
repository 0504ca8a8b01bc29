/*
 * Reads the limit and forfeit settings of expense categories by passing each call, with unchanged
 * arguments, to the injected limits provider. Every method is async and returns the provider's
 * result as is. The class adds no filtering, caching or state beyond the provider reference.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using obsario.Model;
using obsario.Model.Manager;
using obsario.Model.Models;
using obsario.Provider;

namespace obsario.Manager
{
    public class CategoryLimitsManager : BaseManager, ICategoryLimitsManager
    {
        private readonly ICategoryLimitsProvider categoryLimitsProvider;

        public CategoryLimitsManager(ICategoryLimitsProvider categoryLimitsProvider) : base()
        {
            this.categoryLimitsProvider = categoryLimitsProvider;
        }

        /// <summary>
        /// The type string is passed through untouched, so the values it accepts are whatever the
        /// provider recognises.
        /// </summary>
        public async Task<LimitingAxeResponse> GetLimitingAxeAsync(int categoryID, int companyID, string type)
        {
            return await categoryLimitsProvider.GetLimitingAxeAsync(categoryID, companyID, type);
        }

        /// <summary>
        /// Looks up a limit by axe ID plus the raw axe value string, whereas GetAxeValueLimitAsync
        /// identifies the value by its axeValeurID.
        /// </summary>
        public async Task<ExpenseCategoryLimitModel> GetSpecificAxeValueLimitAsync(int categoryID, int axeID, string axeValue)
        {
            return await categoryLimitsProvider.GetSpecificAxeValueLimitAsync(categoryID, axeID, axeValue);
        }

        public async Task<ExpenseCategoryLimitModel> GetAxeValueLimitAsync(int categoryID, int axeValeurID)
        {
            return await categoryLimitsProvider.GetAxeValueLimitAsync(categoryID, axeValeurID);
        }

        public async Task<AxeValeurForfeitModel> GetAxeValueForfeitAsync(int categoryID, int axeValeurID)
        {
            return await categoryLimitsProvider.GetAxeValueForfeitAsync(categoryID, axeValeurID);
        }

        public async Task<List<ExpenseCategoryLimitModel>> GetLimitsAsync(int categoryID)
        {
            return await categoryLimitsProvider.GetLimitsAsync(categoryID);
        }

        /// <summary>
        /// limitOrForfeit selects which kind of setting is listed; it is forwarded without any
        /// check.
        /// </summary>
        public async Task<List<ExpenseCategoryAxeLimitDisplayModel>> GetAxeLimitsAsync(int categoryID, string limitOrForfeit)
        {
            return await categoryLimitsProvider.GetAxeLimitsAsync(categoryID, limitOrForfeit);
        }
    }
}
