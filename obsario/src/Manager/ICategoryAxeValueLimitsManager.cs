using obsario.Model.Models.CategoryAxeValueLimits;
using System.Threading.Tasks;

namespace obsario.Manager
{
    /// <summary>
    /// Stores limits that depend on an axis value for one expense category.
    /// </summary>
    public interface ICategoryAxeValueLimitsManager : In2fManager
    {
        /// <summary>
        /// Update the axes value limits
        /// </summary>
        /// <param name="categoryId">The category id</param>
        /// <param name="request">The request to update</param>
        /// <returns>The task and the errors</returns>
        Task UpdateAxeValueLimitsAsync(int categoryId, CategoryAxeValueLimitsUpdateRequest request);
    }
}
