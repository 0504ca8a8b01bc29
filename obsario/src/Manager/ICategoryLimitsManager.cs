using obsario.Model;
using obsario.Model.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace obsario.Manager
{
    /// <summary>
    /// Reads category limits and forfeit limits, either global or specific to one axis value.
    /// </summary>
    public interface ICategoryLimitsManager : In2fManager
    {
        /// <summary>
        /// The type argument selects which kind of limiting axis is returned.
        /// </summary>
        Task<LimitingAxeResponse> GetLimitingAxeAsync(int categoryID, int companyID, string type);

        /// <summary>
        /// Get the limit or forfeit limit info for a given expense category and a given
        /// expense axe id and axe value
        /// </summary>
        /// <param name="categoryID">The expense category id</param>
        /// <param name="axeID">The expense axe id</param>
        /// <param name="axeValue">The axe value</param>
        /// <returns>Null or the most specific limit</returns>
        Task<ExpenseCategoryLimitModel> GetSpecificAxeValueLimitAsync(
            int categoryID, int axeID, string axeValue);

        /// <summary>
        /// Returns the limit bound to a stored axis value of the category.
        /// </summary>
        Task<ExpenseCategoryLimitModel> GetAxeValueLimitAsync(int categoryID, int axeValeurID);

        /// <summary>
        /// Get the global forfeit limit of an axe value
        /// </summary>
        /// <remarks>
        /// Main Usage : retrieving the fee forfeit limits of vehicles (namely their km)
        /// </remarks>
        /// <param name="categoryID"></param>
        /// <param name="axeValeurID"></param>
        /// <returns>Null or the most available limit</returns>
        Task<AxeValeurForfeitModel> GetAxeValueForfeitAsync(int categoryID, int axeValeurID);

        /// <summary>
        /// Returns every limit defined on the category.
        /// </summary>
        Task<List<ExpenseCategoryLimitModel>> GetLimitsAsync(int categoryID);

        /// <summary>
        /// limitOrForfeit chooses between ordinary limits and forfeit limits.
        /// </summary>
        Task<List<ExpenseCategoryAxeLimitDisplayModel>> GetAxeLimitsAsync(
            int categoryID, string limitOrForfeit);
    }
}
