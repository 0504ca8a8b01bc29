/*
 * Reads expense category limits and forfeits: the limiting axe per company and type, and an axe
 * value's limit given either as axe ID plus string value or as axeValeurID. It also reads forfeits
 * per axe value and a category's limits. Five reads come as async and sync pairs with the same
 * parameters; GetAxeLimitsAsync has no sync form.
 */
using obsario.Model;
using obsario.Model.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace obsario.Provider
{
    public interface ICategoryLimitsProvider
    {
        Task<LimitingAxeResponse> GetLimitingAxeAsync(int categoryID, int companyID, string type);
        LimitingAxeResponse GetLimitingAxe(int categoryID, int companyID, string type);
        Task<ExpenseCategoryLimitModel> GetSpecificAxeValueLimitAsync(int categoryID, int axeID, string axeValue);
        ExpenseCategoryLimitModel GetSpecificAxeValueLimit(int categoryID, int axeID, string axeValue);
        Task<ExpenseCategoryLimitModel> GetAxeValueLimitAsync(int categoryID, int axeValeurID);
        ExpenseCategoryLimitModel GetAxeValueLimit(int categoryID, int axeValeurID);
        Task<AxeValeurForfeitModel> GetAxeValueForfeitAsync(int categoryID, int axeValeurID);
        AxeValeurForfeitModel GetAxeValueForfeit(int categoryID, int axeValeurID);
        Task<List<ExpenseCategoryLimitModel>> GetLimitsAsync(int categoryID);
        List<ExpenseCategoryLimitModel> GetLimits(int categoryID);
        Task<List<ExpenseCategoryAxeLimitDisplayModel>> GetAxeLimitsAsync(int categoryID, string limitOrForfeit);
    }
}
